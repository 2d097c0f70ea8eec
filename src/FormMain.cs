/*
 * This part of FormMain holds a WinINet cookie helper, the constants and fields the rest of the
 * form shares, the designer's control references, and construction and disposal. GetCookies asks
 * WinINet for a URL's cookies, including HttpOnly ones, and retries once with a larger buffer when
 * the first buffer is too small. Numeric codes stand for aspect, target device, quality and
 * conversion type, and strings name YouTube itags whose streams already contain audio. Public
 * static fields keep login ids, paths and check values for the whole process rather than per form.
 * The constructor only runs InitializeComponent, and Dispose releases the component container
 * before the base form.
 */
namespace iTube
{
    using System;
    using System.Diagnostics;
    using System.Drawing.Drawing2D;
    using System.Net;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Web;
    using AxSHDocVw;
    using HongliangSoft.Utilities.Gui;
    using Microsoft.VisualBasic;
    using Microsoft.Win32;

    public partial class FormMain : Form
    {
        /// <summary>
        /// P/Invoke into WinINet's InternetGetCookieEx. CharSet.Auto binds the wide-character
        /// export on NT-based Windows, and SetLastError lets Marshal.GetLastWin32Error read the
        /// reason after a false return. pcchCookieData is in and out: it passes the buffer size in
        /// and comes back holding the length the call wrote or needs.
        /// </summary>
        [DllImport("wininet.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern bool InternetGetCookieEx(string pchURL, string pchCookieName, StringBuilder pchCookieData, ref uint pcchCookieData, int dwFlags, IntPtr lpReserved);

        /// <summary>
        /// Flag for InternetGetCookieEx that includes cookies marked HttpOnly, which page script
        /// cannot read, so the result covers session cookies as well.
        /// </summary>
        private const int INTERNET_COOKIE_HTTPONLY = 0x00002000;
        /// <summary>
        /// Returns the raw cookie header text for uri, such as "a=1; b=2", or null when both
        /// attempts fail or the text is empty. For example, if the cookies need 3000 characters,
        /// the first call fails with datasize raised to the needed length, and the second call,
        /// with a buffer of that capacity, succeeds.
        /// </summary>
        public static string GetCookies(string uri)
        {
            // Starting guess for the buffer length. It is passed by reference, so each call
            // overwrites it with the length WinINet reports.
            uint datasize = 1024;
            StringBuilder cookieData = new StringBuilder((int)datasize);

            bool success = InternetGetCookieEx(uri, null, cookieData, ref datasize, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero);
            // A retry happens only when the call failed and asked for more room than the buffer
            // has. A failure for any other reason, such as no cookie for the URL, leaves datasize
            // no larger than the capacity, so no second call is made and null is returned.
            if (!success && datasize > cookieData.Capacity)
            {
                // The buffer was too small: ask once more with the length the call reported.
                cookieData = new StringBuilder((int)datasize);
                // Uses the same flags as the first call. If this attempt also fails, the method
                // falls through to null.
                success = InternetGetCookieEx(uri, null, cookieData, ref datasize, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero);
            }
            // A successful call that writes nothing also gives null, so callers see the same value
            // for "no cookies" and "failed".
            if (success && cookieData.Length > 0) return cookieData.ToString();

            return null;
        }

        /// <summary>
        /// Handle for a separate process. It is only declared here, so it stays null until other
        /// code starts one.
        /// </summary>
        private Process processDelCookie;

        /// <summary>ユーザーエージェント</summary>
        private const string USER_AGENT = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; WOW64; Trident/6.0)";

        /// <summary>FC2：コンテンツURL</summary>
        private const string FC2_VIDEO_CONTENTS_URL_HEADER = "http://video.fc2.com/content/";
        /// <summary>FC2：18禁動画のコンテンツURL</summary>
        private const string FC2_VIDEO_ADULT_CONTENTS_URL_HEADER = "http://video.fc2.com/a/content/";

        /// <summary>JavaScript の実行結果：開始キー</summary>
        private const string JS_RESULT_START = "#RESULT_START#";
        /// <summary>JavaScript の実行結果：終了キー</summary>
        private const string JS_RESULT_FINISH = "#RESULT_FINISH#";

        #region YouTube用コメント
        /*
         * "22","MP4","720","m3,hd,hd1080,pl30,hdh264,vh264,vp8",HD(高画質)
         * "35","FLV","480","m3,pl2,vp8,wl,v9,v8",SD(高画質)
         * "34","FLV","360","m3,pl2,vp8,wl,v9,v8",SD(通常画質) 
         * "18","MP4","360","m,pl,wl",SD(通常画質) 
         * "5","FLV","240","m3,pl2,vp8,wl,v9,v8",LOW(低画質) 
         */
        #endregion

        #region 変数
        /// <summary>動画・音声結合済み：１</summary>
        private const string CONTAIN_AUDIO_ITAG_720_MP4 = "22";
        /// <summary>動画・音声結合済み：２</summary>
        private const string CONTAIN_AUDIO_ITAG_480_FLV = "35";
        /// <summary>動画・音声結合済み：３</summary>
        private const string CONTAIN_AUDIO_ITAG_360_FLV = "34";
        /// <summary>動画・音声結合済み：４</summary>
        private const string CONTAIN_AUDIO_ITAG_360_MP4 = "18";
        /// <summary>動画・音声結合済み：５</summary>
        private const string CONTAIN_AUDIO_ITAG_240_FLV = "5";

        /// <summary>ソフトウェアＩＤ</summary>
        /// <remarks>ハイフン有り</remarks>
        private const string SOFT_ID = "DE-315";
        /// <summary>ドキュメントルート名</summary>
        private const string DOCUMENT_NAME = "upod_music4";

        /// <summary>
        /// Aspect codes: 0 means 4:3 and 1 means 16:9.
        /// </summary>
        private const int ASSPECT_4_3 = 0;
        private const int ASSPECT_16_9 = 1;

        /// <summary>
        /// Target device codes run from 0 to 8 with no gaps, and each device has its own value.
        /// </summary>
        private const int MOV_FOR_IPOD = 0;
        private const int MOV_FOR_IPHONE = 1;
        private const int MOV_FOR_PC = 2;
        private const int MOV_FOR_IPAD = 3;
        private const int MOV_FOR_ANDROID_S = 4;
        private const int MOV_FOR_ANDROID_T = 5;
        private const int MOV_FOR_PSP = 6;
        private const int MOV_FOR_VITA = 7;
        private const int MOV_FOR_WALKMAN = 8;

        /// <summary>
        /// Quality codes: 0 is standard and 1 is high.
        /// </summary>
        private const int MOV_QUALITY_STANDARD = 0;
        private const int MOV_QUALITY_HIGH = 1;

        /// <summary>
        /// Conversion codes are not listed in numeric order. Checked one by one, the seventeen
        /// constants are 0, 1, 2, 3, 4, 10, 11, 12, 13, 6, 7, 5, 8, 9, 14, 15 and 16. Together they
        /// cover every value from 0 to 16 exactly once, so a new code must not reuse any of these.
        /// </summary>
        private const int MOV_CONVERT_TYPE_MP4_TO_ITUNES = 0;
        private const int MOV_CONVERT_TYPE_MP4_TO_FILE = 1;
        private const int MOV_CONVERT_TYPE_MP1 = 2;
        private const int MOV_CONVERT_TYPE_MOV = 3;
        private const int MOV_CONVERT_TYPE_NO_CONVERT = 4;
        private const int MOV_CONVERT_TYPE_MP3_TO_ITUNES = 10;
        private const int MOV_CONVERT_TYPE_MP3_TO_FILE = 11;
        private const int MOV_CONVERT_TYPE_MP3_TO_ANDROID = 12;
        private const int MOV_CONVERT_TYPE_MP3_TO_PSP = 13;
        private const int MOV_CONVERT_TYPE_MP4_TO_ANDROID = 6;
        private const int MOV_CONVERT_TYPE_MP4_TO_PSP = 7;
        private const int MOV_NOCONVERT_TO_ITUNES = 5;
        private const int MOV_NOCONVERT_TO_ANDROID = 8;
        private const int MOV_CONVERT_TYPE_MP4_TO_WALKMAN = 9;
        private const int MOV_CONVERT_TYPE_MP4_CONVERT = 14;
        private const int MOV_CONVERT_TYPE_MP1_CONVERT = 15;
        private const int MOV_CONVERT_TYPE_MOV_CONVERT = 16;
        #endregion

        #region キー
        /// <summary>
        /// Timer and counter grouped under the key region. They are only declared here and stay
        /// unset until other code assigns them.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private int iKeyCount;
        /// <summary>
        /// Starts false. The hook field below is null until a hook is created.
        /// </summary>
        private bool mouseHookFlg = false;
        private MouseHook mouseHookUst;
        private System.Windows.Forms.Timer LUpExitTimer;
        #endregion

        #region DL処理
        /// <summary>
        /// Static, so a single mutex slot is shared by every FormMain instance in the process
        /// rather than one per form.
        /// </summary>
        private static System.Threading.Mutex mutex;
        /// <summary>
        /// WebClient used for downloads. It is null until other code creates it.
        /// </summary>
        private WebClient downloadClient;
        #endregion

        #region 散逸備忘録
        /// <summary>
        /// These public statics live for the whole process and are visible to any code. A value
        /// stored by one form is what every later reader sees, until something overwrites it.
        /// </summary>
        public static string n_id;   //  ニコニコIDグローバル
        public static string n_pw;   //  ニコニコパスグローバル
        public static string f_id;   //  FC2IDグローバル
        public static string f_pw;   //  FC2パスグローバル
        public static string f_iold;   //  FC2ID旧グローバル
        public static string f_pold;   //  FC2パス旧グローバル
        /// <summary>
        /// The counter is kept as a string, so any arithmetic on it needs a parse first.
        /// </summary>
        public static string VolumeCnt;      //  カウンタグローバル
        public static string itunes_path;    //  アイチューンズパスグローバル
        public static string homepage;      // コンテンツ用
        /// <summary>
        /// The H.264 and flip checks are kept as strings, not bools, so readers compare text.
        /// </summary>
        public static string vcodec_check; //  H.264チェックグローバル
        public static string hanten_check; //  反転操作チェックグローバル
        /// <summary>
        /// Starts false, so WebM formats are left out for YouTube unless other code sets this.
        /// </summary>
        public static bool containWebm; // YouTubeの場合、WebMはデフォルトでは含めない
        #endregion

        private bool DownloadCmpFlg=false; // true:DL済み,false:DL未了.
        /// <summary>
        /// Holds a URL and starts null.
        /// </summary>
        private string DailyTopUrl;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool FC2PayFlg = false;
        /// <summary>
        /// Holds page HTML text and starts null.
        /// </summary>
        private string PageHtml_FC2;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int MtpCheck = 0;
        /// <summary>
        /// The result of the script run in webBrowserJS (the decoded YouTube signature).
        /// </summary>
        public static string jsResult;

        private bool isNicoNextURL=false;  // true:nico-next版URL, false:通常URL.
        private bool DownloadNMFlg = false;//  true：DL済み、false：DL未了。

        /// <summary>
        /// Starts null, like the other reference fields here without an initializer.
        /// </summary>
        private string fc2mem;
        /// <summary>
        /// Starts false, the same as fc2logout below.
        /// </summary>
        private bool fc2logflg = false   ;
        private bool fc2logout = false; // true:正常ログアウト。
        /// <summary>
        /// Starts false until code records that a USTREAM stream was opened.
        /// </summary>
        private bool streamOpened; // USTREAMの動画を開けたか


        /// <summary>webBrowserFc2 の読み込み待ち(FC2)</summary>
        private bool WebBrowserFlg = false;
        /// <summary>FC2 のクッキー</summary>
        System.Net.CookieContainer Cookie_Fc2 = null;
        /// <summary>ffmpeg の音量引数 (-vol)</summary>
        private string volumeArg;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool isWebM = false;

        private bool bDownloadFmt22 = false; // true:動画[22]をダウンロード可 // YouTubeのみ

        /// <summary>起動時のカレントディレクトリ</summary>
        private string DestinationPath;
        /// <summary>ドキュメントフォルダー (設定、ログ、MTP 転送前の一時置き場)</summary>
        private string DocPath;
        /// <summary>flvファイルの一時保存先</summary> 
        private string FLVPath;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int DLSite=0;

        /// <summary>
        /// YouTubeの動画の時間(sec秒)を保存
        /// </summary>
        private int mv_time = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool continued;

        #region コントロール
        /// <summary>
        /// Control references that InitializeComponent assigns. They are null until the constructor
        /// has run it.
        /// </summary>
        private TextBox txtURL;
        private Label label1;
        private Label lblStatus;
        private Button btnGetMovie;
        private ProgressBar progressBar;
        /// <summary>
        /// Process fields declared among the controls. Each one is null until it is created and
        /// started.
        /// </summary>
        private Process process;
        private Process import;
        /// <summary>
        /// Container that holds the designer-created components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private Button BtnNavigate;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button BtnNext;
        private Button BtnReload;
        private Button BtnPrev;
        private Button BtnHome;
        private Button BtnStop;
        private Panel panel1;
        private Panel panel4;
        private ToolTip toolTip1;
        private WebBrowser webBrowser2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Panel panel5;
        /// <summary>
        /// ActiveX browser wrapper from AxSHDocVw, used alongside the WinForms WebBrowser controls
        /// in this form.
        /// </summary>
        private AxWebBrowser axWebBrowser1;
        private ToolStripProgressBar toolStripProgressBar1;
        private Button BtnTabChange;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ContextMenuStrip contextMenuStripHome;
        private ToolStripMenuItem youTubeのTOPToolStripMenuItem;
        private ToolStripMenuItem googleVideoのTOPToolStripMenuItem;
        private Panel panel6;
        private Splitter splitter1;
        private Panel panel3;
        private ListView listViewLog;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ListView listViewList;
        private Button BtnCancel;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ImageList imageListListIcon;
        private ContextMenuStrip contextMenuStripMovieGet;
        private ToolStripMenuItem ToFileToolStripMenuItem;
        private SaveFileDialog saveFileDialogMovie;
        private Button BtnUpItem;
        private Button BtnDownItem;
        private Button BtnDelItem;
        private ContextMenuStrip contextMenuStripEditList;
        private ToolStripMenuItem UpItemToolStripMenuItem;
        private ToolStripMenuItem DownItemToolStripMenuItem;
        private ToolStripMenuItem DelItemToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private Panel panel7;
        private ToolStripMenuItem 設定ToolStripMenuItem;
        private ToolStripMenuItem ニコニコ動画のTOPToolStripMenuItem;
        private ToolStripMenuItem 終了XToolStripMenuItem;
        private ToolStripMenuItem ForIPodToolStripMenuItem;
        private ToolStripMenuItem ForIPodHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPodHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForIPodStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPodStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPodToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPodHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileiPhoneiPodTouchToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileNoChangeToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileNoChangeHighQualityToolStripMenuItem;
        private ToolStripMenuItem ToFileNoChangeStandardQualityToolStripMenuItem;
        private Button btnGetMusic;
        private ContextMenuStrip contextMenuStripMusicGet;
        private ToolStripMenuItem iTunesへインポートToolStripMenuItem;
        private ToolStripMenuItem ファイルに保存ToolStripMenuItem;
        private SaveFileDialog saveFileDialogMusic;
        private ToolStripMenuItem ToiTunesHighQualityToolStripMenuItem;
        private ToolStripMenuItem ToiTunesStandardQualityToolStripMenuItem;
        private ToolStripMenuItem ToFileHighQualityToolStripMenuItem;
        private ToolStripMenuItem ToFileStandardQualityToolStripMenuItem;
        private SaveFileDialog saveFileDialogNoResize;
        private ToolStripMenuItem ForIPadToolStripMenuItem;
        private ToolStripMenuItem ForIPadHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPadHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForIPadStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForIPadStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileiPadToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPadHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem dailymotionのTOPToolStripMenuItem;
        private ToolStripMenuItem uSTREAMのTOPToolStripMenuItem;
        private ToolStripMenuItem fC2動画のTOPToolStripMenuItem;
        private ToolStripMenuItem ForIPhoneNoConvertToolStripMenuItem;
        private ToolStripMenuItem ForIPadNoConvertToolStripMenuItem;
        /// <summary>
        /// Browser control used for running script. The static jsResult field documents its result.
        /// </summary>
        private WebBrowser webBrowserJS;
        /// <summary>
        /// Browser control whose load wait is tracked by WebBrowserFlg.
        /// </summary>
        private WebBrowser webBrowserFc2;
        private ToolStripMenuItem androidスマートフォン用ToolStripMenuItem;
        private ToolStripMenuItem pSP用ToolStripMenuItem;
        private ToolStripMenuItem スマートフォンサイズToolStripMenuItem;
        private ToolStripMenuItem タブレットサイズToolStripMenuItem;
        private ToolStripMenuItem ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForAndroidSmartphoneStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem ForAndroidSmartphoneNoConvertToolStripMenuItem;
        private ToolStripMenuItem ForAndroidTabletHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForAndroidTabletHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForAndroidTabletStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForAndroidTabletStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem ForAndroidTabletNoConvertToolStripMenuItem;
        private ToolStripMenuItem ForPspHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForPspHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForPspStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForPspStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem pSPサイズToolStripMenuItem;
        private ToolStripMenuItem pSVITAサイズToolStripMenuItem;
        private ToolStripMenuItem androidへ転送ToolStripMenuItem;
        private ToolStripMenuItem pSPへ転送ToolStripMenuItem;
        private ToolStripMenuItem ToAndroidHighQualityToolStripMenuItem;
        private ToolStripMenuItem ToAndroidStandardQualityToolStripMenuItem;
        private ToolStripMenuItem ToPspHighQualityToolStripMenuItem;
        private ToolStripMenuItem ToPspStandardQualityToolStripMenuItem;
        private ToolStripMenuItem ToFileSizePspHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizePspHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizePspNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizePspNomalQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeVitaHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem;
        /// <summary>
        /// Two more processes that stay null until they are started.
        /// </summary>
        private Process process_mtpEnum;
        private Process process_mtpTra;
        private Button BtnLogDelete;
        private Panel panel8;
        private Panel panel9;
        private ToolStripMenuItem wALKMAN用ToolStripMenuItem;
        private ToolStripMenuItem ForWalkmanHighQualitySizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForWalkmanHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ForWalkmanStandardSizeNomalToolStripMenuItem;
        private ToolStripMenuItem ForWalkmanStandardSizeWideToolStripMenuItem;
        private ToolStripMenuItem wALKMANサイズToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem;
        private ToolStripMenuItem ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem;
        #endregion

        /// <summary>
        /// Public, so code outside this form can reach the settings form through it. It is null
        /// until assigned.
        /// </summary>
        public FormConfig formConfig;
        /// <summary>
        /// Comparer for list view sorting. It is only declared here.
        /// </summary>
        private ListViewItemComparer listViewItemSorter;

        /// <summary>
        /// Built when the field initializes, before the constructor body runs. The base name must
        /// match the embedded resources for the executing assembly. A mismatch shows up as
        /// MissingManifestResourceException on the first lookup, not at construction.
        /// </summary>
        private ResourceManager m_ResourceManager = new ResourceManager("iTube.Myresource", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Field initializers such as the ResourceManager have already run when this body starts.
        /// InitializeComponent then creates and lays out every control listed above.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The standard WinForms dispose pattern. It can run once with disposing true from
        /// Dispose(), or with false during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit path. During finalization they
            // may already be collected. components is null when the designer created nothing that
            // needs the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always reached, so the base Form releases its window handle and child controls on
            // both paths.
            base.Dispose(disposing);
        }
    }
}
