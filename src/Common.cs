/*
 * Static helpers for an image viewer: listing the image and text files in one folder, reading and
 * writing ini values through the kernel32 profile functions, stepping a zoom ratio along the fixed
 * list in Constants.ListRatio, and appending timestamped lines to a log file. The log file sits in
 * the folder held by Parameters.IniFolderPath. That folder is created on first use if it does not
 * yet exist. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using System.Diagnostics;

namespace Evnevo.ImageViewer
{
    /// <summary> 共通クラス </summary>
    public class Common
    {
        /// <summary>iniファイルに値を書き込むAPI</summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpString">書き込む値</param>
        /// <param name="lpFileName">初期化ファイル名へのポインタ</param>
        [DllImport("kernel32.dll")]
        public static extern uint WritePrivateProfileString( string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>iniファイル値を取得するAPI</summary>
        /// <param name="lpApplicationName">セクション名</param>
        /// <param name="lpKeyName">Null ・・・ &lt;lpApplicationName&gt; で指定したセクション内のキー名を全て取得する</param>
        /// <param name="lpDefault">キー名が発見できない時に返す初期値</param>
        /// <param name="lpReturnedstring">キーの値を返すバッファへのポインタ</param>
        /// <param name="nSize">バッファのサイズ</param>
        /// <param name="lpFileName">初期化ファイル名へのポインタ</param>
        /// <returns>取得したバイト数（nSize-1を上限とし、nSize が小さい場合にはNULL文字は末尾に付かない）</returns>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedstring, int nSize, string lpFileName);

        #region  メソッド

        /// <summary>指定フォルダのファイル一覧を返す</summary>
        /// <param name="folderPath">対象フォルダ</param>
        public static List<string> GetImageFiles(string folderPath)
        {
            var seachResult = new List<string>();

            // Any error from Directory.GetFiles, such as a missing or inaccessible folder, reaches
            // the caller, so no partial list is returned.
            try
            {
                // Each extension gets its own search of the top folder only, and the matches are
                // appended group by group.
                foreach (string fName in Directory.GetFiles(folderPath, "*.jpg", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                foreach (string fName in Directory.GetFiles(folderPath, "*.jpeg", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                foreach (string fName in Directory.GetFiles(folderPath, "*.gif", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                foreach (string fName in Directory.GetFiles(folderPath, "*.bmp", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                foreach (string fName in Directory.GetFiles(folderPath, "*.png", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                foreach (string fName in Directory.GetFiles(folderPath, "*.txt", SearchOption.TopDirectoryOnly))
                {
                    seachResult.Add(fName);
                }

                // Sorting merges the six extension groups into one name order, so files of
                // different types are interleaved by name.
                seachResult.Sort();
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return seachResult;
        }

        /// <summary>指定iniファイルからデータ取得</summary>
        /// <param name="path">ファイル名</param>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー名</param>
        public static string GetIniValue(string path, string section, string key)
        {
            // A key that is absent returns the empty default, and a value longer than 255
            // characters is cut to fit the 256-character buffer.
            var sb = new StringBuilder(256);

            // The returned character count is not checked, so callers cannot tell a missing key
            // from an empty value.
            GetPrivateProfileString(section, key, string.Empty, sb, sb.Capacity, path);
            return sb.ToString();
        }

        /// <summary>指定iniファイル書き込み</summary>
        /// <param name="path">ファイル名</param>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー名</param>
        /// <param name="value">値</param>
        public static void WriteIni(string path, string section, string key, string value)
        {
            // The API result is ignored, so a failed write is not reported to the caller.
            WritePrivateProfileString(section, key, value, path);
        }

        /// <summary>指定値から最も近い値を拡大表示用リストから返す</summary>
        /// <param name="target">対象の値</param>
        /// <param name="isExpansion">拡大モードフラグ</param>
        public static double GetNearest(double target, bool isExpansion)
        {
            var minDiff = 0d;
            var result = new List<double>();

            // An exact list member moves one step along the list, and any other value snaps to the
            // closest list entry on the requested side.
            if (isExpansion)
            {
                // 拡大
                if (Constants.ListRatio.Contains(target))
                {
                    var index = Constants.ListRatio.FindIndex(p => p == target);
                    // Expanding from exactly 1 returns the next entry, 1.25.
                    return Constants.ListRatio[index + 1];
                }
                else
                {
                    foreach (var ratio in Constants.ListRatio)
                    {
                        // Only ratios at or above the target are candidates: for 0.8 they are 1,
                        // 1.25, 1.5, 2 and 4.
                        if (ratio >= target)
                            result.Add(ratio);
                    }

                    minDiff = result.Min(c => Math.Abs(c - target));
                    // First picks the smallest qualifying ratio, so 0.8 expands to 1.
                    return result.First(c => Math.Abs(c - target) == minDiff);
                }
            }
            else
            {
                // 縮小
                if (Constants.ListRatio.Contains(target))
                {
                    var index = Constants.ListRatio.FindIndex(p => p == target);
                    // Shrinking from exactly 1 returns the previous entry, 0.75.
                    return Constants.ListRatio[index - 1];
                }
                else
                {
                    foreach (var ratio in Constants.ListRatio)
                    {
                        // Only ratios at or below the target are candidates: for 0.8 they are 0.05
                        // through 0.75.
                        if (ratio <= target)
                            result.Add(ratio);
                    }

                    minDiff = result.Min(c => Math.Abs(c - target));
                    // The closest of those is 0.75, so 0.8 shrinks to 0.75.
                    return result.First(c => Math.Abs(c - target) == minDiff);
                }
            }
        }

        /// <summary>ログ出力</summary>
        /// <param name="message">出力情報</param>
        public static void OutPutLog(string message)
        {
            try
            {
                var folder = Parameters.IniFolderPath;
                var filePath = System.IO.Path.Combine(folder, Constants.LOGFILE);
                // The folder is created first, because AppendAllText creates only the file and not
                // missing directories.
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                // Each message becomes one line, stamped with the local time in the current
                // culture's format.
                System.IO.File.AppendAllText(filePath, $"[{DateTime.Now.ToString()}] {message}{Environment.NewLine}");
            }
            catch(Exception exp)
            {
                // Logging failures go to Trace only, so a broken log never interrupts the caller.
                System.Diagnostics.Trace.TraceError(exp.ToString());
            }
        }

        #endregion
    }
}
