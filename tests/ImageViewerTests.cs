/*
 * Exercises the viewer end to end: the file listing and zoom stepping helpers, browsing and zoom
 * in a shown form, saving and restoring window bounds through the ini file, handing parameters to
 * a running viewer over the pipe, and logging an unexpected error from a separate process. Tests
 * that show a form call MakeFolder first, because Load reads Parameters and the ini folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Parameters は static なので、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evnevo.ImageViewer.Tests
{
    public class ImageViewerTests
    {
        /// <summary>
        /// A new GUID folder per test instance, so files and ini contents do not carry over between
        /// tests.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ImageViewerTests", Guid.NewGuid().ToString());

        /// <summary>a.jpg（Exif 撮影日時あり）、b.jpg（100x160、Exif なし）、c.txt のフォルダを作り、起動引数と同じく Parameters を設定する</summary>
        private string MakeFolder()
        {
            // The names sort as a.jpg, b.jpg, c.txt, the order the browsing tests step through.
            var images = Directory.CreateDirectory(Path.Combine(folder, "images")).FullName;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "exif.jpg"), Path.Combine(images, "a.jpg"));
            using (var bitmap = new Bitmap(100, 160)) bitmap.Save(Path.Combine(images, "b.jpg"), ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(images, "c.txt"), "メモ");
            Parameters.ImageFolderPath = images;
            Parameters.IniFolderPath = folder;
            Parameters.Symbol = "TEST";
            Parameters.Title = "one";
            Parameters.Title2 = "two";
            return images;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, so pictureBoxImage inside panelImage is found; Single
            // fails the test on zero or duplicate matches.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void GetImageFilesListsTheSixKindsSortedByName()
        {
            Directory.CreateDirectory(folder);
            foreach (var name in new[] { "f.png", "d.gif", "a.txt", "g.doc", "e.jpg", "c.bmp", "b.jpeg" })
                File.WriteAllText(Path.Combine(folder, name), string.Empty);

            // The .doc file is left out and the rest come back by name, whatever order they were
            // written in.
            Assert.Equal(new[] { "a.txt", "b.jpeg", "c.bmp", "d.gif", "e.jpg", "f.png" },
                         Common.GetImageFiles(folder).Select(Path.GetFileName));
        }

        [Fact]
        public void GetNearestStepsAListedRatioAndSnapsAnUnlistedOne()
        {
            // A listed ratio steps to its neighbour; an unlisted one, 1.1, goes to the nearest
            // listed ratio in the chosen direction.
            Assert.Equal(1.25, Common.GetNearest(1, true));
            Assert.Equal(0.75, Common.GetNearest(1, false));
            Assert.Equal(1.25, Common.GetNearest(1.1, true));
            Assert.Equal(1, Common.GetNearest(1.1, false));
        }

        [Fact]
        public void ViewerShowsTheFolderAndBrowsesItsFiles()
        {
            MakeFolder();
            using (var form = new FormImageViewer())
            {
                // Show raises Load, which sets DocumentPath and shows a.jpg first.
                form.Show();
                Assert.Equal("証憑イメージ one two", form.Text);
                Assert.Equal("2024:05:01 10:20:30", Find<Label>(form, "labelExif").Text);
                Assert.False(Find<Button>(form, "buttonPrev").Enabled);

                Find<Button>(form, "buttonNext").PerformClick();
                Assert.Equal(Constants.EXIF_NONE, Find<Label>(form, "labelExif").Text);
                Assert.True(Find<Button>(form, "buttonPrev").Enabled);

                Find<Button>(form, "buttonNext").PerformClick();
                // On the text file there is no picture, so both zoom buttons are disabled.
                Assert.True(Find<TextBox>(form, "textBoxText").Visible);
                Assert.Equal("メモ", Find<TextBox>(form, "textBoxText").Text);
                Assert.False(Find<Button>(form, "buttonNext").Enabled);
                Assert.False(Find<Button>(form, "buttonExpansion").Enabled);
                Assert.False(Find<Button>(form, "buttonReduction").Enabled);
            }
        }

        [Fact]
        public void ZoomStartsFittedAndStepsThroughListRatio()
        {
            MakeFolder();
            using (var form = new FormImageViewer())
            {
                form.Show();
                Find<Button>(form, "buttonNext").PerformClick();
                var panel = Find<Panel>(form, "panelImage").ClientSize;
                var picture = Find<PictureBox>(form, "pictureBoxImage");
                // The same fit ShowFile computes for the 100x160 b.jpg, using the panel's actual
                // client size.
                var fitted = Math.Min(panel.Width / 100d, panel.Height / 160d);
                Assert.Equal((int)(160 * fitted), picture.Height);

                var expansion = Find<Button>(form, "buttonExpansion");
                var reduction = Find<Button>(form, "buttonReduction");
                // One step up is expected to land on the first listed ratio at or above the fitted
                // one.
                expansion.PerformClick();
                Assert.Equal((int)(160 * Constants.ListRatio.First(r => r >= fitted)), picture.Height);

                while (reduction.Enabled) reduction.PerformClick();
                Assert.Equal((int)(160 * Constants.ListRatio.First()), picture.Height);
                while (expansion.Enabled) expansion.PerformClick();
                Assert.Equal((int)(160 * Constants.ListRatio.Last()), picture.Height);
            }
        }

        [Fact]
        public void ClosingWritesTheBoundsAndTheNextWindowOpensAtThem()
        {
            MakeFolder();
            var ini = Path.Combine(folder, "TEST.ini");
            using (var form = new FormImageViewer())
            {
                form.Show();
                // With no ini file yet, every bound comes from the Constants defaults.
                Assert.Equal(new Rectangle(Constants.POSITION_LEFT, Constants.POSITION_TOP, Constants.WINDOW_SIZE_WIDTH, Constants.WINDOW_SIZE_HEIGHT), form.Bounds);
                form.Bounds = new Rectangle(60, 70, 600, 550);
                form.Close();
            }
            // Close raised FormClosing, which wrote the bounds before the form was disposed.
            Assert.Equal("550", Common.GetIniValue(ini, Constants.SECTION_SIZE, Constants.KEY_HEIGHT));

            // A non-numeric top must fall back to the default while the other three saved values
            // are used.
            Common.WriteIni(ini, Constants.SECTION_POSITION, Constants.KEY_TOP, "abc");
            using (var form = new FormImageViewer())
            {
                form.Show();
                Assert.Equal(new Rectangle(60, Constants.POSITION_TOP, 600, 550), form.Bounds);
            }
        }

        [Fact]
        public void LaterStartHandsItsFolderAndTitlesToTheRunningViewer()
        {
            string received = null;
            var form = new Form();
            var running = new SingleDocumentApplication();
            running.OpenDocument += parameter => { received = parameter; form.Close(); };
            // The second start runs on another thread once the first viewer is shown and
            // listening; Run(null) never touches the form because its connect succeeds and it
            // returns first.
            form.Shown += (sender, e) => new Thread(() =>
            {
                Parameters.ImageFolderPath = "/later";
                Parameters.Title = "two";
                Parameters.Title2 = "three";
                new SingleDocumentApplication().Run(null);
            }).Start();
            // Closes the form after 10 seconds if no message arrives, so Application.Run cannot
            // block the test forever.
            var timeout = new System.Windows.Forms.Timer { Interval = 10000, Enabled = true };
            timeout.Tick += (sender, e) => form.Close();

            // Blocks until the handler or the timer closes the form.
            running.Run(form);

            timeout.Dispose();
            Assert.Equal("/later\ttwo\tthree", received);
        }

        [Fact]
        public void UnexpectedErrorIsLoggedWithItsStackAndEndsInAMessage()
        {
            var images = MakeFolder();
            // A .jpg holding text makes ShowFile fail while loading the first file.
            File.WriteAllText(Path.Combine(images, "a.jpg"), "not an image");
            var log = Path.Combine(folder, Constants.LOGFILE);
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImageViewer.exe");
            // Starts the built viewer under mono with the image folder, ini folder and symbol that
            // MakeFolder set.
            var start = new ProcessStartInfo("mono", $"\"{exe}\" \"/F{images}\" \"/C{folder}\" /STEST") { UseShellExecute = false };
            // このテストの SingleDocumentApplication が待つパイプとは別の場所で起動する
            start.EnvironmentVariables["TMPDIR"] = folder;
            using (var viewer = Process.Start(start))
            {
                // 予期せぬエラーのメッセージが閉じられるのを待つので、ログが書かれたら終わらせる
                for (var i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
                // The loop waits at most 100 times 100 ms, about 10 seconds; the process is killed
                // either way.
                viewer.Kill();
            }
            // The log must hold the stack trace, not just the message.
            Assert.Contains("at Evnevo.ImageViewer.FormImageViewer.ShowFile", File.ReadAllText(log));
        }
    }
}
