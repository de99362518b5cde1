using System.Collections.Generic;

namespace Evnevo.ImageViewer
{
    /// <summary> 定数定義クラス </summary>
    public static class Constants
    {
        #region  変数

        /// <summary>ファイルパス(/F)</summary>
        public const string CMD_FOLDER = "/F";

        /// <summary>iniファイルのフルパス(/C)</summary>
        public const string CMD_INI = "/C";

        /// <summary>シンボル(/S)</summary>
        public const string CMD_SYMBOL = "/S";

        /// <summary>タイトル(/T)</summary>
        public const string CMD_TITLE = "/T";

        /// <summary>サブタイトル(/X)</summary>
        public const string CMD_TITLE2 = "/X";

        /// <summary>画像ファイルない場合</summary>
        public const string NOIMAGE = "NoImage";

        /// <summary>ログファイル</summary>
        public const string LOGFILE = "ImageViewer.log";

        #region ウィンドウ表記系

        /// <summary>ウィンドウタイトル</summary>
        public const string WINDOW_TITLE = "証憑イメージ";

        #endregion

        #region エラーメッセージ

        /// <summary>fileListが空の場合</summary>
        public const string ERRMSG_NOTEXIST_FILE = "表示するファイルがありません。";

        /// <summary>起動時のパラメータに誤りがある場合</summary>
        public const string ERRMSG_INDEPENDENTLY_START = "起動時のパラメータに誤りがあります。\n単独での起動はできません";

        /// <summary>その他エラーの場合</summary>
        public const string ERRMSG_NOT_START = "予期せぬエラーが発生しました。\nImageViewer.exe を終了します。";

        /// <summary>エラーメッセージボックスのタイトル</summary>
        public const string ERRMSG_TITLE_ERROR = "エラー";
        #endregion

        #region 初期値

        /// <summary>ウィンドウサイズ 高さ</summary>
        public const int WINDOW_SIZE_HEIGHT = 500;

        /// <summary>ウィンドウサイズ 幅</summary>
        public const int WINDOW_SIZE_WIDTH = 458;

        /// <summary>ウィンドウ位置 左</summary>
        public const int POSITION_LEFT = 20;

        /// <summary>ウィンドウ位置 上</summary>
        public const int POSITION_TOP = 20;

        /// <summary>ウィンドウサイズ 最小サイズ_高さ</summary>
        public const string WINDOW_SIZE_MINHEIGHT = "500";

        /// <summary>ウィンドウサイズ 最小サイズ_幅</summary>
        public const string WINDOW_SIZE_MINWIDTH = "458";

        #endregion

        #region iniファイル系定義値

        /// <summary>ウィンドウサイズ</summary>
        public const string SECTION_SIZE = "SIZE";

        /// <summary>ウィンドウ位置</summary>
        public const string SECTION_POSITION = "POSITION";

        /// <summary>ウィンドウサイズ 横</summary>
        public const string KEY_WIDTH = "WIDTH";

        /// <summary>ウィンドウサイズ 縦</summary>
        public const string KEY_HEIGHT = "HEIGHT";

        /// <summary>ウィンドウ位置 左</summary>
        public const string KEY_LEFT = "LEFT";

        /// <summary>ウィンドウ位置 上</summary>
        public const string KEY_TOP = "TOP";

        /// <summary>ウィンドウサイズ 最小サイズ縦</summary>
        public const string KEY_MINHEIGHT = "MINHEIGHT";

        /// <summary>ウィンドウサイズ 最小サイズ横</summary>
        public const string KEY_MINWIDTH = "MINWIDTH";

        #endregion

        #region その他

        /// <summary>Exif情報ない場合</summary>
        public const string EXIF_NONE = "記録なし";

        /// <summary>Expansionボタンの拡大/縮小比率リスト</summary>
        public static readonly List<double> ListRatio = new List<double>() { 0.05d, 0.1d, 0.25d, 0.5d, 0.75d, 1d, 1.25d, 1.5d, 2d, 4d };

        #endregion

        #endregion
    }
}
