// FormMain: start-up and settings, the update check, the browser's buttons and events, the queue and log lists, the site logins on navigation and the get-music menu.
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic.FileIO;
using mshtml;
using SHDocVw;
using System.Net.NetworkInformation;
using System.Globalization;
using HongliangSoft.Utilities.Gui;
using AxSHDocVw;
using System.Diagnostics.Contracts;
using System.Web;
using System.Drawing;

namespace iTube
{
    public partial class FormMain : Form
    {

        // フォームロード
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Runs before anything else, even before the second-instance check below, so this step
            // happens even on a start that is about to exit; BeforeNavigate2 calls it again for
            // every address that matches the YouTube pattern.
            DeleteDoubleClickNetCache();

            // fc2の有料をテスト
            FC2PayFlg = true;

            //スクリプトエラー抑制
            axWebBrowser1.Silent = true;

            //fc2mem
            fc2mem = "";

            //FC2ログインフラグ
            fc2logflg = true;
            // With fc2logflg set just above and fc2logout cleared, the first navigation to the FC2
            // video site logs in once with no prior logoff, unless homepage case 5 or a settings
            // change sets fc2logout as well.
            fc2logout = false;

            //二重起動チェック
            //ミューテックスオブジェクトを作成
            mutex = new System.Threading.Mutex(false, FormMain.DOCUMENT_NAME);
            // WaitOne with a zero timeout tests the named mutex without blocking. False means
            // another process already holds a mutex under DOCUMENT_NAME. This process keeps
            // holding it through the mutex field.
            if (mutex.WaitOne(0, false) == false)
            {
                MessageBox.Show("既に起動しています。");
                // Exit asks the message loops to close, and the return below stops the rest of
                // this handler from running, so no settings are read and no page is loaded.
                Application.Exit();
                return;
            }

            //カルチャ設定
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");

            //リソース表示
            btnGetMovie.Text = m_ResourceManager.GetString("ButtonGo");

            // 現在のディレクトリを取得
            DestinationPath = System.IO.Directory.GetCurrentDirectory();

            //ドキュメントのパスを取得
            DocPath = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.Personal);

            //パスの後ろに「\」がついていないときは、付ける
            if (!DocPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                DocPath += System.IO.Path.DirectorySeparatorChar;
            // The path becomes the Documents folder, then DOCUMENT_NAME, then a backslash. The
            // separator check above ensures only one separator sits before DOCUMENT_NAME, and the
            // trailing backslash lets settings.ini and the log file name be appended directly.
            DocPath = DocPath + DOCUMENT_NAME + @"\";

            //パスの後ろに「\」がついていないときは、付ける
            if (!DestinationPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                DestinationPath += System.IO.Path.DirectorySeparatorChar;

            //フォルダーが存在しなければ
            if (!System.IO.Directory.Exists(DocPath))
            {
                // Created before any ini read or log load, because settings.ini and the log file
                // both live in this folder.
                System.IO.Directory.CreateDirectory(DocPath);
            }

            // iniファイル読み込み
            StringBuilder temp = new StringBuilder(1024);//temp… 上限を指定します。

            // The default here is DocPath itself, so a missing key yields the document folder. The
            // one builder is reused for every read below, which is why each result is copied out
            // with ToString before the next call.
            IniFileHandler.GetPrivateProfileString("general", "itunes_pass", DocPath, temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            itunes_path = temp.ToString();

            // The default "0" makes the switch at the end of this handler open YouTube. A stored
            // value that is not a number makes int.Parse throw there.
            IniFileHandler.GetPrivateProfileString("general", "homepage", "0", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            homepage = temp.ToString();

            IniFileHandler.GetPrivateProfileString("general", "n_id", "", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // An empty value means no id was saved, because the settings dialog writes an empty
            // string rather than encrypting an empty id. Any other value goes through
            // DecryptString with the same key string the save path gives EncryptString.
            if (temp.ToString().Length != 0)
            {

                n_id = DecryptString(temp.ToString(), "<encryption-key>");

            }
            else
            {

                // Stays empty rather than decrypted, so n_id.Length tests elsewhere, such as the
                // one that gates the niconico login, read as "no account".
                n_id = "";

            }

            IniFileHandler.GetPrivateProfileString("general", "n_pw", "", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // Same empty-or-decrypt rule as n_id.
            if (temp.ToString().Length != 0)
            {

                n_pw = DecryptString(temp.ToString(), "<encryption-key>");

            }
            else
            {

                n_pw = "";

            }

            IniFileHandler.GetPrivateProfileString("general", "f_id", "", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // Same empty-or-decrypt rule as n_id, for the FC2 id.
            if (temp.ToString().Length != 0)
            {

                f_id = DecryptString(temp.ToString(), "<encryption-key>");

            }
            else
            {

                f_id = "";

            }

            IniFileHandler.GetPrivateProfileString("general", "f_pw", "", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // Same empty-or-decrypt rule as n_id, for the FC2 password.
            if (temp.ToString().Length != 0)
            {

                f_pw = DecryptString(temp.ToString(), "<encryption-key>");

            }
            else
            {

                f_pw = "";

            }

            IniFileHandler.GetPrivateProfileString("general", "VolumeCnt", "", temp, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // The settings dialog always stores VolumeCnt encrypted, so it is decrypted here like
            // the credentials. A missing or empty key falls back to "5".
            if (temp.ToString().Length != 0)
            {

                VolumeCnt = DecryptString(temp.ToString(), "<encryption-key>");

            }
            else
            {

                VolumeCnt = "5";

            }


            //iTunesフォルダーチェック
            if (!System.IO.Directory.Exists(itunes_path))
            {
                // A stored path that no longer exists falls back to the document folder. The check
                // runs before the separator is appended further down, and that append covers both
                // cases.
                itunes_path = DocPath;
            }

            // A second builder holds the three flag reads.
            StringBuilder temp2 = new StringBuilder(1024);

            IniFileHandler.GetPrivateProfileString("general", "vcodec", "1", temp2, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // Kept as the raw text, and written back unchanged by the settings dialog.
            vcodec_check = temp2.ToString();

            IniFileHandler.GetPrivateProfileString("general", "hanten", "1", temp2, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            hanten_check = temp2.ToString();

            IniFileHandler.GetPrivateProfileString("general", "webm", "1", temp2, (uint)temp.Capacity, DocPath + "settings.ini");//という記述がiniファイルから文字列を返すメソッドです。

            // The flag is inverted: "0" means containWebm is true, and anything else, including
            // the default "1", means false. The settings dialog writes it back with the same
            // inverse mapping.
            if (temp2.ToString() == "0")
            {
                containWebm = true;
            }
            else
            {
                containWebm = false;
            }

            // 設定ファイル無い場合
            if (System.IO.File.Exists(DocPath + "settings.ini") == false)
            {
                // With no settings file, the settings dialog opens before the first page loads,
                // showing the defaults read above. Pressing OK writes every key, which creates the
                // file. Cancelling leaves no file, so the dialog opens again on the next start.
                設定ToolStripMenuItem_Click(this, e);
            }

            //パスチェック
            if (!itunes_path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                itunes_path += System.IO.Path.DirectorySeparatorChar;


            //ソート
            listViewItemSorter = new ListViewItemComparer();
            //一列目は文字列で並べ替え。
            listViewItemSorter.ColumnModes = new ListViewItemComparer.ComparerMode[3] {
            ListViewItemComparer.ComparerMode.String,
            ListViewItemComparer.ComparerMode.String,
            ListViewItemComparer.ComparerMode.String
            };
            // The comparer gets three string modes, one per column that load_log fills.
            // listViewLog_ColumnClick later sets its Column and calls Sort.
            listViewLog.ListViewItemSorter = listViewItemSorter;

            //ログ復旧
            load_log();

            // Daily Top 取得用
            DailyTopUrl = "http://www.dailymotion.com/jp";

            //XPの SP2
            OperatingSystem osInfo = System.Environment.OSVersion;

            // Version 5.1 of the NT platform gets the browse page address instead of the plain top
            // address for case 3.
            if (osInfo.Platform == System.PlatformID.Win32NT && osInfo.Version.Major == 5 && osInfo.Version.Minor == 1)
            {
                DailyTopUrl = "http://www.dailymotion.com/jp/browse";
            }


            // ページ移動
            string adds;
            // homepage picks the start site by index: 0 YouTube, 1 Google video, 2 niconico, 3
            // Dailymotion, 4 Ustream, 5 FC2. Any other number also opens YouTube.
            switch (int.Parse(homepage))
            {
                case 0:
                    adds = "https://www.youtube.com/";
                    break;
                case 1:
                    adds = "http://video.google.com/";
                    break;
                case 2:
                    // With a stored niconico id, the site is first opened with a plain GET. The
                    // loop pumps messages with no time limit until the page reports complete, and
                    // only then is niconicoLogin run.
                    if (n_id.Length != 0)
                    {
                        // 先にgetアクセス
                        axWebBrowser1.Navigate("http://www.nicovideo.jp/");

                        // かならずGetでのアクセス
                        while (axWebBrowser1.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
                        {
                            Application.DoEvents();
                        }
                        niconicoLogin(n_id, n_pw, "");
                        // The early return skips the Navigate at the end, so DLSite is set here to
                        // the same value that path would give it.
                        DLSite = (int)PageType.YoutubeDL;
                        return;
                    }
                    else
                    {
                        adds = "http://www.nicovideo.jp/";
                    }
                    break;

                case 3:
                    adds = DailyTopUrl;
                    break;
                case 4:
                    adds = "http://www.ustream.tv/";
                    break;
                case 5:
                    adds = "http://video.fc2.com/";
                    // With both FC2 fields filled, fc2logout makes the BeforeNavigate2 handler,
                    // fired by the Navigate below, log off first and then log in.
                    if ((f_id != "") && (f_pw != ""))
                    {
                        fc2logflg = true;
                        fc2logout = true; //ろぐアウト
                    }
                    break;
                default:
                    adds = "https://www.youtube.com/";
                    break;
            }
            // Each Navigate raises BeforeNavigate2, and the per-site login steps run there.
            axWebBrowser1.Navigate(adds);

            // Set to YoutubeDL whichever start site was chosen.
            DLSite = (int)PageType.YoutubeDL;


        }


        /// <summary>
        /// Fetches the update info with a GET and hands the whole body to OfferUpdate. The empty
        /// catch absorbs any failure, whether from the network, an HTTP error status, or anything
        /// thrown inside OfferUpdate, so a failed check shows nothing.
        /// </summary>
        private void UpdateConnection()
        {

            // The query carries SOFT_ID, so the server answers for this program.
            string uri = "https://www.melvovex.com/liveupdate/movie_soft_info/movInfo.php?no=" + SOFT_ID;
            HttpWebRequest rq = (HttpWebRequest)WebRequest.Create(uri);

            rq.Method = "GET";          //POST or GET

            try
            {
                // 取得
                HttpWebResponse hrs = (HttpWebResponse)rq.GetResponse();
                // The whole body is read into one string, and the reader and response are closed
                // before it is parsed.
                StreamReader sr = new StreamReader(hrs.GetResponseStream());

                string html = sr.ReadToEnd();
                sr.Close();
                hrs.Close();

                OfferUpdate(html);
            }
            catch
            {

            }
        }



        private void OfferUpdate(string page)
        {
            // ,で切った要素数を返します
            string[] VersionInfo = page.Split(',');

            var fileVersionInfo =
            FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            if (VersionInfo[0] != fileVersionInfo.FileVersion)
            {

                if (MessageBox.Show("最新版が公開されています。今すぐアップデートしますか？", "アップデート",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The updater is expected beside the running assembly, not in the current
                    // directory.
                    string proc = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateProcess.exe";

                    string exe = Environment.GetCommandLineArgs()[0];
                    // Only the file name of the started executable is passed, with its folder
                    // stripped, alongside the field 1 value and DOCUMENT_NAME.
                    exe = System.IO.Path.GetFileName(exe);

                    // One quoted argument, its own quotes escaped, so the server's value stays whole.
                    Process.Start(proc, "\"" + (VersionInfo[1] + "," + DOCUMENT_NAME + "," + exe).Replace("\"", "\\\"") + "\"");
                }
            }
        }


        // ナビゲートが完了したとき
        private void axWebBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // The box is written only when the browser's address differs from it.
            if (axWebBrowser1.LocationURL == txtURL.Text)
            {
                return;
            }

            txtURL.Text = axWebBrowser1.LocationURL;
            return;
        }


        // 戻る
        private void BtnPrev_Click(object sender, EventArgs e)
        {
            // Focus goes back to the browser before the history step, as the other toolbar buttons
            // do.
            this.axWebBrowser1.Focus();
            axWebBrowser1.GoBack();
        }

        // ページ遷移
        private void BtnNavigate_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();

            // Removes the "cant_login" marker. BeforeNavigate2 skips the automatic niconico login
            // while the address box contains that marker, so stripping it here turns the login
            // back on for the typed address.
            txtURL.Text = txtURL.Text.Replace("cant_login", "");

            // わざわざ前にリフレッシュさせない
            if (txtURL.Text != axWebBrowser1.LocationURL)
            {
                // Pressing Go on the page already shown does nothing. Reloading is left to the
                // Reload button.
                axWebBrowser1.Navigate(txtURL.Text);
            }

        }

        // 読み込み停止
        private void BtnStop_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Stop();
        }

        // 再読み込み
        private void BtnReload_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();
            axWebBrowser1.Refresh();
        }

        // 進む
        private void BtnNext_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();
            axWebBrowser1.GoForward();
        }

        // ホームページに遷移
        private void BtnHome_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();

            // Home does not navigate by itself. It opens a menu at the pointer, and that menu's
            // items, such as the top-page handlers below, do the navigation.
            contextMenuStripHome.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        // エンターキー押下
        private void txtURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter is routed through the Go button's click handler.
                this.BtnNavigate.PerformClick();
                // Replacing the character with '\0' stops the text box from processing the Enter
                // key itself.
                e.KeyChar = '\0';
            }
        }

        // コマンドが変化（戻るボタンか進むボタンの可否）
        private void axWebBrowser1_CommandStateChange(object sender, DWebBrowserEvents2_CommandStateChangeEvent e)
        {

            // Only the forward and back command states are mapped to buttons. Every other command
            // value is ignored.
            switch ((SHDocVw.CSC)e.command)
            {
                case SHDocVw.CSC.CSC_NAVIGATEFORWARD:

                    this.BtnNext.Enabled = e.enable;

                    break;
                case SHDocVw.CSC.CSC_NAVIGATEBACK:

                    this.BtnPrev.Enabled = e.enable;

                    break;
            }
        }

        // ステータス変化
        private void axWebBrowser1_StatusTextChange(object sender, DWebBrowserEvents2_StatusTextChangeEvent e)
        {

            toolStripStatusLabel2.Text = e.text;

            // A progress value of 0 means idle, so the bar that ProgressChange shows is hidden
            // again here as well.
            if (toolStripProgressBar1.Value == 0)
            {
                toolStripProgressBar1.Visible = false;
            }

            // The browser reports "完了" when a load finishes in a Japanese interface, and the
            // address box is synced then.
            if (e.text == "完了")
            {
                txtURL.Text = axWebBrowser1.LocationURL;
            }

        }

        // プログレスバー
        private void axWebBrowser1_ProgressChange(object sender, DWebBrowserEvents2_ProgressChangeEvent e)
        {

            toolStripProgressBar1.Visible = true;
            // Maximum is assigned before Value, so the new value falls within the new range.
            toolStripProgressBar1.Maximum = e.progressMax;
            toolStripProgressBar1.Value = e.progress;

            if (toolStripProgressBar1.Value == 0)
            {
                toolStripProgressBar1.Visible = false;
            }
        }

        // ナビゲートが終了したとき
        private void axWebBrowser1_DocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent e)
        {

            // Every completed document hides the progress bar and resyncs the address box.
            toolStripProgressBar1.Visible = false;
            txtURL.Text = axWebBrowser1.LocationURL;

            // まだマウスフックしてるとクラッシュ
            if (mouseHookUst != null) { mouseHookUst.Dispose(); }

            // とりあえず
            if (Regex.IsMatch(txtURL.Text, @"http://www.ustream.tv/(.*)", RegexOptions.Compiled))
            {
                // The mouse hook exists only while an Ustream page is shown. Any earlier hook is
                // disposed just above, before a new one is made.
                mouseHookUst = new MouseHook();
                mouseHookUst.MouseHooked += new MouseHookedEventHandler(this.mouseHook_MouseHooked);
                mouseHookFlg = true;
            }
            else
            {
                // mouseHookFlg records whether the current page is on Ustream.
                mouseHookFlg = false;
            }

            return;

        }

        // タブ切り替え
        private void BtnTabChange_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();

            // Toggles between the browser tab (0) and the list tab (1).
            // tabControl1_SelectedIndexChanged then updates the button caption.
            if (tabControl1.SelectedIndex == 0)
            {
                tabControl1.SelectedIndex = 1;
            }
            else
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        // 選択した項目をダブルクリック
        private void listViewLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // なんかエラー出るけど動く
            if (listViewLog.SelectedItems[0].Index < 0) return;

            // The third column of a log row holds the address to open, since load_log fills it
            // from the third field of each log line.
            axWebBrowser1.Navigate(listViewLog.SelectedItems[0].SubItems[2].Text);
            tabControl1.SelectedIndex = 0;

        }

        // YouTubeのTOPへ
        private void youTubeのTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Navigate("https://www.youtube.com/");
            // The browser tab is shown only if the list tab is current.
            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        // Google videoのTOPへ
        private void googleVideoのTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Navigate("http://video.google.com/");
            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }
        }


        // ログを復旧
        private void load_log()
        {

            // ファイルの存在チェック
            if (File.Exists(DocPath + DOCUMENT_NAME + ".log") == false) return;

            // The log sits in the document folder as DOCUMENT_NAME plus ".log". It is read as
            // Shift_JIS comma-separated fields, and the first three fields of each line fill the
            // three columns. Any extra fields are ignored.
            TextFieldParser parser = new TextFieldParser(DocPath + DOCUMENT_NAME + ".log", Encoding.GetEncoding("Shift_JIS"));
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(",");

            // BeginUpdate and EndUpdate hold off redrawing until every row has been added.
            listViewLog.BeginUpdate();
            string[] logLoad;

            while (!parser.EndOfData)
            {
                // Read()は1行読み込む //
                logLoad = parser.ReadFields();
                ListViewItem item = new ListViewItem(logLoad[0]);
                item.SubItems.Add(logLoad[1]);
                item.SubItems.Add(logLoad[2]);
                listViewLog.Items.Add(item);
            }
            listViewLog.EndUpdate();
            parser.Close();
        }

        //全取得キャンセル
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();
            if (downloadClient != null)
            {
                // Only a download that is already running is cancelled.
                downloadClient.CancelAsync();
            }
            // continued is cleared whether or not a download client exists.
            continued = false;

        }


        // リストを上へ送ります
        private void BtnUpItem_Click(object sender, EventArgs e)
        {

            // Index 1 cannot move up because that would swap it into row 0. Row 0 is fixed: Down,
            // Delete and the context menu also refuse it.
            if (listViewList.SelectedItems.Count == 0) { return; }
            // 0と1は残しておく
            if (listViewList.SelectedItems[0].Index <= 1) { return; }

            // The selected row's values are saved first because the swap works by copying content
            // between rows, not by moving the items. SubItems[0] is the item's own text, so Text
            // and SubItems[0] carry the same value.
            int num = listViewList.SelectedItems[0].Index;
            int imageIndex = listViewList.SelectedItems[0].ImageIndex;
            string itemText = listViewList.SelectedItems[0].Text;
            string subItemText0 = listViewList.SelectedItems[0].SubItems[0].Text;
            string subItemText1 = listViewList.SelectedItems[0].SubItems[1].Text;
            string subItemText2 = listViewList.SelectedItems[0].SubItems[2].Text;
            string subItemText3 = listViewList.SelectedItems[0].SubItems[3].Text;

            listViewList.BeginUpdate();

            // SelectedItems[0].Index stays equal to num through these copies, because the
            // selection does not change until the end.
            listViewList.Items[listViewList.SelectedItems[0].Index].ImageIndex = listViewList.Items[listViewList.SelectedItems[0].Index - 1].ImageIndex;
            listViewList.Items[listViewList.SelectedItems[0].Index].Text = listViewList.Items[listViewList.SelectedItems[0].Index - 1].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[0].Text = listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[0].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[1].Text = listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[1].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[2].Text = listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[2].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[3].Text = listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[3].Text;

            listViewList.Items[listViewList.SelectedItems[0].Index - 1].ImageIndex = imageIndex;
            listViewList.Items[listViewList.SelectedItems[0].Index - 1].Text = itemText;
            listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[0].Text = subItemText0;
            listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[1].Text = subItemText1;
            listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[2].Text = subItemText2;
            listViewList.Items[listViewList.SelectedItems[0].Index - 1].SubItems[3].Text = subItemText3;

            // 保存先などの残りのサブアイテムも入れ替える
            for (int i = 4; i < listViewList.Items[num].SubItems.Count; i++)
            {
                // Columns from index 4 on are swapped one at a time, up to the selected row's
                // subitem count. For example, with six subitems, columns 4 and 5 are swapped.
                string sub = listViewList.Items[num].SubItems[i].Text;
                listViewList.Items[num].SubItems[i].Text = listViewList.Items[num - 1].SubItems[i].Text;
                listViewList.Items[num - 1].SubItems[i].Text = sub;
            }

            // Marks the row the content moved to as selected.
            listViewList.Items[num - 1].Selected = true;
            listViewList.EndUpdate();

        }
        // リストを下へ送ります
        private void BtnDownItem_Click(object sender, EventArgs e)
        {

            if (listViewList.SelectedItems.Count == 0) { return; }
            // Row 0 is fixed. Row 1 may move down, but it cannot move up.
            if (listViewList.SelectedItems[0].Index == 0) { return; }

            // The last row has nowhere to go down.
            if (listViewList.SelectedItems[0].Index >= listViewList.Items.Count - 1) { return; }

            int num = listViewList.SelectedItems[0].Index;
            int imageIndex = listViewList.SelectedItems[0].ImageIndex;
            string itemText = listViewList.SelectedItems[0].Text;
            string subItemText0 = listViewList.SelectedItems[0].SubItems[0].Text;
            string subItemText1 = listViewList.SelectedItems[0].SubItems[1].Text;
            string subItemText2 = listViewList.SelectedItems[0].SubItems[2].Text;
            string subItemText3 = listViewList.SelectedItems[0].SubItems[3].Text;

            listViewList.BeginUpdate();
            listViewList.Items[listViewList.SelectedItems[0].Index].ImageIndex = listViewList.Items[listViewList.SelectedItems[0].Index + 1].ImageIndex;
            listViewList.Items[listViewList.SelectedItems[0].Index].Text = listViewList.Items[listViewList.SelectedItems[0].Index + 1].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[0].Text = listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[0].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[1].Text = listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[1].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[2].Text = listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[2].Text;
            listViewList.Items[listViewList.SelectedItems[0].Index].SubItems[3].Text = listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[3].Text;

            listViewList.Items[listViewList.SelectedItems[0].Index + 1].ImageIndex = imageIndex;
            listViewList.Items[listViewList.SelectedItems[0].Index + 1].Text = itemText;
            listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[0].Text = subItemText0;
            listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[1].Text = subItemText1;
            listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[2].Text = subItemText2;
            listViewList.Items[listViewList.SelectedItems[0].Index + 1].SubItems[3].Text = subItemText3;

            // 保存先などの残りのサブアイテムも入れ替える
            for (int i = 4; i < listViewList.Items[num].SubItems.Count; i++)
            {
                string sub = listViewList.Items[num].SubItems[i].Text;
                listViewList.Items[num].SubItems[i].Text = listViewList.Items[num + 1].SubItems[i].Text;
                listViewList.Items[num + 1].SubItems[i].Text = sub;
            }

            listViewList.Items[num + 1].Selected = true;
            listViewList.EndUpdate();
        }

        // リストをdelします
        private void BtnDelItem_Click(object sender, EventArgs e)
        {

            if (listViewList.SelectedItems.Count == 0) { return; }
            // Row 0 cannot be deleted, so at least one row remains after any removal.
            if (listViewList.SelectedItems[0].Index == 0) { return; }

            int num = listViewList.SelectedItems[0].Index;
            listViewList.BeginUpdate();
            listViewList.Items[num].Remove();
            // After a removal, the next row takes over num, so it gets selected. If the last row
            // was deleted, num is clamped. For example, with 4 rows, deleting index 3 leaves 3
            // rows, and num goes from 3 to 2.
            if (num > listViewList.Items.Count - 1)
            {
                num = listViewList.Items.Count - 1;
            }
            listViewList.Items[num].Selected = true;
            listViewList.EndUpdate();

        }


        // リスト下部分。タブが押されたとき
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The caption names the view the button will switch to.
            if (tabControl1.SelectedIndex == 0)
            {
                this.BtnTabChange.Text = "リストを表示";
            }
            else
            {
                this.BtnTabChange.Text = "ブラウザを表示";
            }
        }


        // 右クリックメニュー
        private void listViewList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // No menu is shown for row 0 or when nothing is selected.
                if (listViewList.SelectedItems.Count == 0) { return; }
                if (listViewList.SelectedItems[0].Index == 0) { return; }

                // The enabling mirrors the guards in BtnUpItem_Click and BtnDownItem_Click.
                if (listViewList.SelectedItems[0].Index <= 1)
                {
                    this.UpItemToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.UpItemToolStripMenuItem.Enabled = true;
                }

                if (listViewList.SelectedItems[0].Index >= listViewList.Items.Count - 1)
                {
                    this.DownItemToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.DownItemToolStripMenuItem.Enabled = true;
                }
                contextMenuStripEditList.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        // リストにある項目をダブルクリック
        private void listViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // なんかエラー出るけど動く
            if (listViewList.SelectedItems[0].Index < 0) return;

            // Queue rows open the address in their first column, while log rows open the third
            // column.
            axWebBrowser1.Navigate(listViewList.SelectedItems[0].Text);
            tabControl1.SelectedIndex = 0;

        }


        // ログをソートする処理
        private void listViewLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            //クリックされた列をプロパティに保存。
            listViewItemSorter.Column = e.Column;
            // After sorting, every cell in the clicked column is shaded light blue and all other
            // cells white. UseItemStyleForSubItems must be false, or the per-subitem BackColor is
            // not drawn.
            listViewLog.BeginUpdate();
            //ListViewのSortメソッドを呼び出す。
            listViewLog.Sort();

            for (int i = 0; i < listViewLog.Items.Count; i++)
            {
                this.listViewLog.Items[i].UseItemStyleForSubItems = false;
                for (int j = 0; j < listViewLog.Items[i].SubItems.Count; j++)
                {
                    if (j == e.Column)
                    {
                        this.listViewLog.Items[i].SubItems[j].BackColor = Color.FromArgb(242, 248, 255);
                    }
                    else
                    {
                        this.listViewLog.Items[i].SubItems[j].BackColor = Color.FromArgb(255, 255, 255);
                    }
                }
            }
            listViewLog.EndUpdate();

        }
        //  iniファイルの書き込みメソッドへ 
        //  WritePrivateProfileString @ iniファイルの名前 
        //                            @ 書き込みたいキー 
        //                            @ 書き込みたい値 
        //                            @ iniファイルのパス

        // 設定
        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // A new dialog is made each time. On OK, every key below is written from this form's
            // fields. On any other result, nothing is written.
            formConfig = new FormConfig();

            // 設定フォーム
            if (formConfig.ShowDialog() == DialogResult.OK)
            {

                // iniファイル書き込み
                IniFileHandler.WritePrivateProfileString("general", "itunes_pass", itunes_path, DocPath + "settings.ini");

                // Empty credentials are written as empty strings rather than encrypted, which
                // matches the empty check in FormMain_Load.
                if (n_id.Length != 0)
                {

                    IniFileHandler.WritePrivateProfileString("general", "n_id", EncryptString(n_id, "<encryption-key>"), DocPath + "settings.ini");

                }
                else
                {

                    IniFileHandler.WritePrivateProfileString("general", "n_id", "", DocPath + "settings.ini");

                }

                // Same rule as n_id.
                if (n_pw.Length != 0)
                {

                    IniFileHandler.WritePrivateProfileString("general", "n_pw", EncryptString(n_pw, "<encryption-key>"), DocPath + "settings.ini");

                }
                else
                {

                    IniFileHandler.WritePrivateProfileString("general", "n_pw", "", DocPath + "settings.ini");

                }

                // Same rule as n_id.
                if (f_id.Length != 0)
                {

                    IniFileHandler.WritePrivateProfileString("general", "f_id", EncryptString(f_id, "<encryption-key>"), DocPath + "settings.ini");

                }
                else
                {

                    IniFileHandler.WritePrivateProfileString("general", "f_id", "", DocPath + "settings.ini");

                }

                // Same rule as n_id.
                if (f_pw.Length != 0)
                {

                    IniFileHandler.WritePrivateProfileString("general", "f_pw", EncryptString(f_pw, "<encryption-key>"), DocPath + "settings.ini");

                }
                else
                {

                    IniFileHandler.WritePrivateProfileString("general", "f_pw", "", DocPath + "settings.ini");

                }

                // 現在の音量
                IniFileHandler.WritePrivateProfileString("general", "VolumeCnt", EncryptString(VolumeCnt, "<encryption-key>"), DocPath + "settings.ini");

                // ホームページ
                IniFileHandler.WritePrivateProfileString("general", "homepage", homepage, DocPath + "settings.ini");

                // ビデオコーデック
                IniFileHandler.WritePrivateProfileString("general", "vcodec", vcodec_check, DocPath + "settings.ini");

                // 左右反転
                IniFileHandler.WritePrivateProfileString("general", "hanten", hanten_check, DocPath + "settings.ini");

                // WebMコンテナー
                string containWebmflag;
                // Inverse mapping: true is stored as "0", matching the read in FormMain_Load.
                if (containWebm == true)
                {
                    containWebmflag = "0";
                }
                else
                {
                    containWebmflag = "1";
                }
                IniFileHandler.WritePrivateProfileString("general", "webm", containWebmflag, DocPath + "settings.ini");



                // FC2へアスセス
                if ((f_id != f_iold) || (f_pw != f_pold))
                {

                    // When the FC2 id or password differs from f_iold or f_pold and both are
                    // filled, the next FC2 video navigation logs off and then logs in.
                    if ((f_id != "") && (f_pw != ""))
                    {
                        fc2logflg = true;
                        fc2logout = true; //ろぐアウト
                    }
                }

            }
        }

        private void ニコニコ動画のTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {

            axWebBrowser1.Navigate("http://www.nicovideo.jp/");
            // The browser tab is shown only if the list tab is current.
            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }

        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Runs before each navigation, including the ones this handler starts itself. Those nested
        /// calls re-enter it, which is why fc2logflg is cleared before the FC2 steps navigate.
        /// </summary>
        private void axWebBrowser1_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
        {

            DateTime dtStart;
            TimeSpan tSpan;

            // Each wait loop below breaks once tSpan.Seconds exceeds this value, which with 100 ms
            // sleeps is about six seconds.
            int waittime = 5;//秒
            
            // Any address containing "javascript" anywhere skips all the steps below.
            if (e.uRL.ToString().IndexOf("javascript") >= 0)
            {
                return;
            }

            mydShowMessage("1");

            if (Regex.IsMatch(e.uRL.ToString(), @"https?://www.youtube.com/?"))
            {
                DeleteDoubleClickNetCache();
            }

            // Only addresses containing video.fc2.com take this branch.
            if (e.uRL.ToString().IndexOf("video.fc2.com") > 0)
            {
                if ((fc2logflg == true) && (f_id != "") && (f_pw != ""))
                {
                    // Cleared before the nested navigations, so their own BeforeNavigate2 calls
                    // skip this login block.
                    fc2logflg = false;

                    if (fc2logout == true)
                    {
                        // Cleared first, so the logoff happens once per time the flag is set.
                        fc2logout = false;
                        axWebBrowser1.Navigate("http://video.fc2.com/logoff.php");

                        dtStart = System.DateTime.Now;
                        // Sleep paces the checks, and DoEvents lets the browser keep loading while
                        // this handler waits.
                        while (axWebBrowser1.Busy == true || axWebBrowser1.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
                        {
                            System.Threading.Thread.Sleep(100);
                            tSpan = System.DateTime.Now - dtStart;
                            if (tSpan.Seconds > waittime) break;

                            Application.DoEvents();

                        }
                    }

                    // The steps run in order: fc2Login, then the login page, then the payment
                    // page, each waited for before the next, and fc2cookie last.
                    fc2Login(f_id, f_pw);
                    axWebBrowser1.Navigate("https://secure.id.fc2.com/?done=video&switch_language=ja");

                    dtStart = System.DateTime.Now;
                    while (axWebBrowser1.Busy == true || axWebBrowser1.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
                    {
                        System.Threading.Thread.Sleep(100);
                        tSpan = System.DateTime.Now - dtStart;
                        if (tSpan.Seconds > waittime) break;

                        Application.DoEvents();

                    }

                    axWebBrowser1.Navigate("http://video.fc2.com/payment_easy.php?action=register&type=plan&lang=ja");

                    dtStart = System.DateTime.Now;
                    while (axWebBrowser1.Busy == true || axWebBrowser1.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
                    {
                        System.Threading.Thread.Sleep(100);
                        tSpan = System.DateTime.Now - dtStart;
                        if (tSpan.Seconds > waittime) break;

                        Application.DoEvents();

                    }

                    fc2cookie();

                }

                // Cleared even when no credentials are stored, so a login is tried only on the
                // first FC2 navigation after the flag is set.
                fc2logflg = false;
            }

            if (Regex.IsMatch(e.uRL.ToString(), @"^https?://(www.)?nicovideo.jp/?((?!search|tag/).)*$", RegexOptions.Compiled))
            {
                // A one-shot skip: the flag is cleared here, so only one navigation passes without
                // the login step.
                if (isNicoNextURL)
                {
                    isNicoNextURL = false;
                    return;
                }

                if (n_id.Length != 0)
                {

                    // While the address box holds the "cant_login" marker, the automatic login is
                    // skipped. BtnNavigate_Click strips the marker.
                    if (txtURL.Text.IndexOf("cant_login") > 0) { return; }

                    if (e.uRL.ToString() == "http://www.nicovideo.jp/")
                    {
                        // Only the exact top address is cancelled. The address handed to
                        // niconicoLogin carries a trailing "?", which this equality test does not
                        // match, so a navigation to it is not cancelled here again.
                        e.cancel = true;

                        niconicoLogin(n_id, n_pw, "http://www.nicovideo.jp/?");
                    }
                    else
                    {
                        // For any other matching page, the navigation goes ahead and niconicoLogin
                        // is given its address.
                        niconicoLogin(n_id, n_pw, e.uRL.ToString());
                    }

                }

            }


        }


        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {


        }



        private void BtnStop_Click_1(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();
            axWebBrowser1.Stop();
        }


        // 音楽取得
        private void btnGetMusic_Click(object sender, EventArgs e)
        {
            this.axWebBrowser1.Focus();

            string getUrl = txtURL.Text;

            if ((Regex.IsMatch(getUrl, @"https?://(www\.){0,1}youtube.com", RegexOptions.Compiled)) || (Regex.IsMatch(getUrl, @"https?://(jp\.){0,1}youtube.com", RegexOptions.Compiled)))
            {
                ToiTunesHighQualityToolStripMenuItem.Enabled = true;
                ToFileHighQualityToolStripMenuItem.Enabled = true;
                ToAndroidHighQualityToolStripMenuItem.Enabled = true;
                ToPspHighQualityToolStripMenuItem.Enabled = true;

            }
            else
            {
                ToiTunesHighQualityToolStripMenuItem.Enabled = false;
                ToFileHighQualityToolStripMenuItem.Enabled = false;
                ToAndroidHighQualityToolStripMenuItem.Enabled = false;
                ToPspHighQualityToolStripMenuItem.Enabled = false;
            }

            // FC2の場合
            if (Regex.IsMatch(getUrl, @"https?://(video\.){0,1}fc2.com", RegexOptions.Compiled))
            {
                // Checked after the YouTube test, so it decides for FC2 addresses. fc2mem is reset
                // to empty in FormMain_Load, so these entries stay off until it is filled.
                if (fc2mem == "")
                {
                    ToiTunesHighQualityToolStripMenuItem.Enabled = false;
                    ToFileHighQualityToolStripMenuItem.Enabled = false;
                    ToAndroidHighQualityToolStripMenuItem.Enabled = false;
                    ToPspHighQualityToolStripMenuItem.Enabled = false;
                }
                else
                {
                    ToiTunesHighQualityToolStripMenuItem.Enabled = true;
                    ToFileHighQualityToolStripMenuItem.Enabled = true;
                    ToAndroidHighQualityToolStripMenuItem.Enabled = true;
                    ToPspHighQualityToolStripMenuItem.Enabled = true;

                }
            }

            // The menu opens at the pointer with the enabling set above.
            contextMenuStripMusicGet.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        private void UpdateFC2CookieFromWebBrowserFC2()
        {
            // The browser's fc2.com cookies are turned from the "; " form into commas, because
            // SetCookies takes a comma-separated cookie header. The container is created only on
            // first use, and the same cookies are registered for both hosts.
            String strFC2 = GetCookies("http://fc2.com");
            if (!String.IsNullOrEmpty(strFC2))
            {
                strFC2 = strFC2.Replace(';', ',');
                if (Cookie_Fc2 == null) Cookie_Fc2 = new CookieContainer();
                Uri u = new Uri("http://video.fc2.com");
                Cookie_Fc2.SetCookies(u, strFC2);
                u = new Uri("http://fc2.com");
                Cookie_Fc2.SetCookies(u, strFC2);
            }
        }
    }
}
