/*
 * Lets one viewer run at a time: a later start sends its folder and titles over a named pipe to
 * the running viewer and exits, while the first start runs the form and listens on that pipe from
 * a background thread, raising OpenDocument on the UI thread for each message.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

namespace Evnevo.ImageViewer
{
    /// <summary>
    /// シングルドキュメントアプリケーション
    /// 2回目以降の起動では、起動中のビューアにパラメータを渡して終了する
    /// </summary>
    public class SingleDocumentApplication
    {
        /// <summary>起動中のビューアとやり取りするパイプ名</summary>
        private const string PIPE_NAME = "Evnevo.ImageViewer";

        /// <summary>2回目以降の起動で渡されたパラメータ（フォルダ\tタイトル\tタイトル2）を受け取る</summary>
        public event Action<string> OpenDocument;

        /// <summary>起動中のビューアがあればパラメータを渡して戻り、なければフォームを表示する</summary>
        /// <param name="form">メインフォーム</param>
        public void Run(Form form)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.Out))
                {
                    // A 100 ms timeout means no viewer is listening; the TimeoutException then
                    // leads to starting the form.
                    client.Connect(100);
                    using (var writer = new StreamWriter(client))
                    {
                        // Disposing the writer closes the pipe, which ends ReadToEnd on the
                        // listening side.
                        writer.Write(Parameters.ImageFolderPath + "\t" + Parameters.Title + "\t" + Parameters.Title2);
                    }
                }
                return;
            }
            catch (TimeoutException)
            {
                // 起動中のビューアがない
            }

            new Thread(() => Listen(form)) { IsBackground = true }.Start();
            Application.Run(form);
        }

        /// <summary>2回目以降の起動からのパラメータを待ち、UIスレッドで OpenDocument を起こす</summary>
        private void Listen(Form form)
        {
            while (true)
            {
                // A fresh server per connection, since each instance serves one client.
                using (var server = new NamedPipeServerStream(PIPE_NAME, PipeDirection.In))
                {
                    server.WaitForConnection();
                    var parameter = new StreamReader(server).ReadToEnd();
                    // BeginInvoke runs the handler on the form's UI thread without blocking this
                    // loop.
                    form.BeginInvoke(new Action(() => OpenDocument?.Invoke(parameter)));
                }
            }
        }
    }
}
