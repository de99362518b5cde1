using System.Windows.Forms;

/// <summary>
/// ファイル名：Parameters.cs
/// パラメータクラス
/// </summary>
namespace Evnevo.ImageViewer
{
    /// <summary>
    /// Static values set from start arguments in Main; a later start overwrites the folder path and
    /// titles, so readers get the latest values.
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// 画像フォルダパス
        /// </summary>
        public static string ImageFolderPath { get; set; }

        /// <summary>
        /// iniファイル
        /// </summary>
        public static string IniFolderPath { get; set; }

        /// <summary>
        /// 取り込み記号
        /// </summary>
        public static string Symbol { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public static string Title { get; set; }

        /// <summary>
        /// タイトル2
        /// </summary>
        public static string Title2 { get; set; }
    }
}
