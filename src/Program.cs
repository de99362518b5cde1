/*
 * Starts the viewer. Main resets the shared static Parameters, fills them from prefixed
 * command-line arguments and validates them in CheckArgment, then runs FormImageViewer through
 * SingleDocumentApplication. Later launches reach the running instance through the OpenDocument
 * handler, which rewrites the same Parameters and the form's DocumentPath. Errors are logged
 * through Common.OutPutLog and shown in an error dialog, both from Main's catch block and from the
 * thread exception handler.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace Evnevo.ImageViewer
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                // Subscribed before app.Run, so exceptions thrown on the UI thread once the
                // message loop runs reach Application_ThreadException.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                // Every field is reset first, so any argument that is not supplied keeps these
                // defaults. The image folder defaults to Constants.NOIMAGE rather than empty.
                Parameters.ImageFolderPath = Constants.NOIMAGE;
                Parameters.IniFolderPath = string.Empty;
                Parameters.Symbol = string.Empty;
                Parameters.Title = string.Empty;
                Parameters.Title2 = string.Empty;
                // GetCommandLineArgs also returns the executable path as its first element, and it
                // is tested against the prefixes like the others.
                foreach (string param in Environment.GetCommandLineArgs())
                {
                    // IndexOf == 0 is a prefix test. The five ifs are independent, so a repeated
                    // prefix leaves the last value.
                    if (param.IndexOf(Constants.CMD_FOLDER) == 0)
                    {
                        // Drops the first two characters, so a 10-character argument yields its
                        // last 8.
                        Parameters.ImageFolderPath = param.Substring(2, param.Length - 2);
                    }
                    if (param.IndexOf(Constants.CMD_INI) == 0)
                    {
                        Parameters.IniFolderPath = param.Substring(2, param.Length - 2);
                    }
                    if (param.IndexOf(Constants.CMD_SYMBOL) == 0)
                    {
                        Parameters.Symbol = param.Substring(2, param.Length - 2);
                    }
                    if (param.IndexOf(Constants.CMD_TITLE) == 0)
                    {
                        Parameters.Title = param.Substring(2, param.Length - 2);
                    }
                    if (param.IndexOf(Constants.CMD_TITLE2) == 0)
                    {
                        Parameters.Title2 = param.Substring(2, param.Length - 2);
                    }
                }
                //パラメータチェック
                if (CheckArgment() == false) return;

                //画面起動
                // アプリケーションを初期化します
                var app = new SingleDocumentApplication();
                // シングルドキュメントアプリケーションとして起動します
                var mainForm = new FormImageViewer();


                // 2回目以降に実行した時
                app.OpenDocument += (parameter) =>
                {
                    // Fields are tab-separated as folder, title, title2. For "path\tA\tB" all
                    // three are set. With no tab, Split returns one element, so only the folder
                    // changes and the titles keep their earlier values.
                    string[] values = parameter.Split('\t');
                    if(values.Length >= 2) Parameters.Title = values[1];
                    if(values.Length >= 3) Parameters.Title2 = values[2];
                    Parameters.ImageFolderPath = values[0];
                    mainForm.DocumentPath = values[0];
                };

                // メインフォームを指定して実行する
                app.Run(mainForm);

            }
            catch (Exception ex)
            {
                // Exceptions that reach Main are logged and reported the same way as in the thread
                // handler, and returning ends Main.
                Common.OutPutLog(ex.ToString());
                MessageBox.Show(Constants.ERRMSG_NOT_START,
                                Constants.ERRMSG_TITLE_ERROR, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                return;
            }
        }

        //例外ハンドラ
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                Common.OutPutLog(e.Exception.ToString());
                MessageBox.Show(Constants.ERRMSG_NOT_START,
                                Constants.ERRMSG_TITLE_ERROR, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
            }
            finally
            {
                // In finally, so the application exits even if logging or the message box throws.
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns false after a warning when the image folder, ini path or symbol is blank after
        /// trimming, or when a folder other than NOIMAGE is missing or Common.GetImageFiles finds
        /// nothing in it. Otherwise it returns true, and on false Main returns without creating the
        /// form.
        /// </summary>
        private static bool CheckArgment()
        {
            bool result = false;

            //引数が足りない
            if (Parameters.ImageFolderPath.Trim().Length == 0 ||
                   Parameters.IniFolderPath.Trim().Length == 0 ||
                   Parameters.Symbol.Trim().Length == 0)
            {
                MessageBox.Show(Constants.ERRMSG_INDEPENDENTLY_START, Constants.ERRMSG_TITLE_ERROR, MessageBoxButtons.OK,
                                 MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                                 MessageBoxOptions.DefaultDesktopOnly);
                return result;
            }


            // NOIMAGE skips the folder check. The || short-circuits, so GetImageFiles is not
            // called on a missing directory.
            if (Parameters.ImageFolderPath != Constants.NOIMAGE)
            {
                //指定フォルダがない
                if (Directory.Exists(Parameters.ImageFolderPath) == false ||
                    Common.GetImageFiles(Parameters.ImageFolderPath).Count == 0)
                {
                    MessageBox.Show(Constants.ERRMSG_NOTEXIST_FILE,
                                    Constants.ERRMSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.DefaultDesktopOnly);
                    return result;
                }
            }


            //上記以外
            result = true;

            return result;
        }
    }
}
