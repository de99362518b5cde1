/*
 * Shows the image and text files of one folder one at a time, with previous/next browsing and
 * stepped zoom, and keeps the window bounds in an ini file per symbol. Load restores the saved
 * size and position, then sets DocumentPath, whose setter lists the folder and calls ShowFile for
 * the first file. ShowFile puts the picture or the text box in view, resets the zoom to fit the
 * panel and calls DrawImage, which sizes the picture and enables the zoom buttons; the zoom
 * buttons only change ratio and redraw. Closing writes the bounds back for the next Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Evnevo.ImageViewer
{
    /// <summary> 証憑イメージ表示画面 </summary>
    public partial class FormImageViewer : Form
    {
        /// <summary>Exif 撮影日時（DateTimeOriginal）のタグ</summary>
        private const int EXIF_DATETIME_ORIGINAL = 0x9003;

        /// <summary>表示フォルダのファイル一覧</summary>
        private List<string> fileList = new List<string>();

        /// <summary>表示中ファイルの位置</summary>
        private int fileIndex;

        /// <summary>表示倍率</summary>
        private double ratio;

        public FormImageViewer()
        {
            InitializeComponent();
        }

        /// <summary>iniファイルのパス</summary>
        private static string IniPath
        {
            get { return Path.Combine(Parameters.IniFolderPath, Parameters.Symbol + ".ini"); }
        }

        /// <summary>表示するフォルダ（NoImage なら何も表示しない）</summary>
        public string DocumentPath
        {
            set
            {
                // NOIMAGE gives an empty list without touching the file system and without the
                // missing-files message below.
                fileList = value == Constants.NOIMAGE ? new List<string>() : Common.GetImageFiles(value);
                if (value != Constants.NOIMAGE && fileList.Count == 0)
                {
                    MessageBox.Show(Constants.ERRMSG_NOTEXIST_FILE, Constants.ERRMSG_TITLE_ERROR,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Called even for an empty list, where ShowFile clears the view and disables every
                // button.
                ShowFile(0);

                // Null or empty titles are dropped, so the title never has doubled or trailing
                // spaces.
                Text = string.Join(" ", new[] { Constants.WINDOW_TITLE, Parameters.Title, Parameters.Title2 }
                                            .Where(s => !string.IsNullOrEmpty(s)));
                Activate();
            }
        }

        /// <summary>ファイル一覧の指定位置のファイルを表示する</summary>
        /// <param name="index">ファイル一覧の位置</param>
        private void ShowFile(int index)
        {
            // The previous image is disposed before it is replaced, which releases the file
            // Image.FromFile holds open; the label and text box are reset so nothing from the last
            // file remains.
            fileIndex = index;
            pictureBoxImage.Image?.Dispose();
            pictureBoxImage.Image = null;
            textBoxText.Text = string.Empty;
            labelExif.Text = Constants.EXIF_NONE;

            var isText = false;
            if (index < fileList.Count)
            {
                isText = string.Equals(Path.GetExtension(fileList[index]), ".txt", StringComparison.OrdinalIgnoreCase);
                if (isText)
                {
                    textBoxText.Text = File.ReadAllText(fileList[index], Encoding.Default);
                }
                else
                {
                    var image = Image.FromFile(fileList[index]);
                    if (image.PropertyIdList.Contains(EXIF_DATETIME_ORIGINAL))
                    {
                        // The Exif value is ASCII bytes ending in a NUL, which TrimEnd removes
                        // before display.
                        labelExif.Text = Encoding.ASCII.GetString(image.GetPropertyItem(EXIF_DATETIME_ORIGINAL).Value).TrimEnd('\0');
                    }
                    // ウィンドウに合わせた倍率から始める
                    ratio = Math.Min((double)panelImage.ClientSize.Width / image.Width,
                                     (double)panelImage.ClientSize.Height / image.Height);
                    // The ratio above is the smaller of the two fits, so the whole image shows: a
                    // 400x300 client area and an 800x1200 image give min(0.5, 0.25) = 0.25, a
                    // 200x300 picture.
                    pictureBoxImage.Image = image;
                }
            }
            textBoxText.Visible = isText;
            panelImage.Visible = !isText;
            buttonPrev.Enabled = index > 0;
            buttonNext.Enabled = index < fileList.Count - 1;
            DrawImage();
        }

        /// <summary>表示倍率で画像を描き、拡大/縮小ボタンを ListRatio の範囲内でだけ使えるようにする</summary>
        private void DrawImage()
        {
            var image = pictureBoxImage.Image;
            // The fitted ratio can lie between or outside the listed ratios; only the smallest and
            // largest entries are compared, so a fitted ratio above the largest disables
            // expansion.
            buttonExpansion.Enabled = image != null && ratio < Constants.ListRatio.Last();
            buttonReduction.Enabled = image != null && ratio > Constants.ListRatio.First();
            if (image != null)
            {
                // StretchImage scales the image to this size and the auto-scrolling panel scrolls
                // once it is larger; the cast truncates, so 100 pixels at 1.25 gives 125.
                pictureBoxImage.Size = new Size((int)(image.Width * ratio), (int)(image.Height * ratio));
            }
        }

        /// <summary>iniファイルの数値を返す（ないか数値でなければ初期値）</summary>
        private static int ReadIni(string section, string key, int defaultValue)
        {
            int value;
            // A missing key or a value such as abc falls back to defaultValue.
            return int.TryParse(Common.GetIniValue(IniPath, section, key), out value) ? value : defaultValue;
        }

        private void FormImageViewer_Load(object sender, EventArgs e)
        {
            // MinimumSize is set before Size so that a saved size below the minimum is raised to
            // it.
            MinimumSize = new Size(ReadIni(Constants.SECTION_SIZE, Constants.KEY_MINWIDTH, int.Parse(Constants.WINDOW_SIZE_MINWIDTH)),
                                   ReadIni(Constants.SECTION_SIZE, Constants.KEY_MINHEIGHT, int.Parse(Constants.WINDOW_SIZE_MINHEIGHT)));
            Size = new Size(ReadIni(Constants.SECTION_SIZE, Constants.KEY_WIDTH, Constants.WINDOW_SIZE_WIDTH),
                            ReadIni(Constants.SECTION_SIZE, Constants.KEY_HEIGHT, Constants.WINDOW_SIZE_HEIGHT));
            Location = new Point(ReadIni(Constants.SECTION_POSITION, Constants.KEY_LEFT, Constants.POSITION_LEFT),
                                 ReadIni(Constants.SECTION_POSITION, Constants.KEY_TOP, Constants.POSITION_TOP));

            DocumentPath = Parameters.ImageFolderPath;
        }

        private void FormImageViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximized or minimized, RestoreBounds holds the normal-state rectangle, so the
            // next start opens at that size rather than the maximized one.
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            Common.WriteIni(IniPath, Constants.SECTION_SIZE, Constants.KEY_WIDTH, bounds.Width.ToString());
            Common.WriteIni(IniPath, Constants.SECTION_SIZE, Constants.KEY_HEIGHT, bounds.Height.ToString());
            Common.WriteIni(IniPath, Constants.SECTION_POSITION, Constants.KEY_LEFT, bounds.Left.ToString());
            Common.WriteIni(IniPath, Constants.SECTION_POSITION, Constants.KEY_TOP, bounds.Top.ToString());
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            ShowFile(fileIndex - 1);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            ShowFile(fileIndex + 1);
        }

        private void buttonExpansion_Click(object sender, EventArgs e)
        {
            // GetNearest steps a listed ratio to the next one, or snaps an unlisted fitted ratio
            // up to a listed one, as 1.1 goes to 1.25; DrawImage then rechecks the button limits.
            ratio = Common.GetNearest(ratio, true);
            DrawImage();
        }

        private void buttonReduction_Click(object sender, EventArgs e)
        {
            ratio = Common.GetNearest(ratio, false);
            DrawImage();
        }
    }
}
