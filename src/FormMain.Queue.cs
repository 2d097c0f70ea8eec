// FormMain: the device folders, free file names, the log, and the get-movie menus that add items to the queue.
using System;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using Microsoft.VisualBasic;


using mshtml;
using SHDocVw;

namespace iTube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Windows Media Player	動画ファイルフォルダパス取得
        /// </summary>
        /// <returns>ゼロ設なら""</returns>
        private string getWmMovDirPath()
        {
            // Returns "" as soon as any logical drive has a PSP folder at its root, so when a PSP
            // is attached this method never hands back a folder; the PSP lookups below cover that
            // case.
            string searchPath = "PSP\\";
            string getPath = "";

            // GetLogicalDrives gives roots such as "E:\", so joining the search folder yields
            // paths like "E:\PSP\".
            string[] drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    return "";
                }
            }

            searchPath = "MP_ROOT\\";
            getPath = "";

            // The drive list is read again here, and the MPE_ROOT loop below reuses this same
            // array.
            drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    // VIDEO is checked and created at the drive root beside MP_ROOT, not inside
                    // it. For example, E:\MP_ROOT\ gives E:\VIDEO\. The first drive in enumeration
                    // order that has MP_ROOT wins, and MPE_ROOT is searched only when no drive has
                    // MP_ROOT.
                    searchPath = "VIDEO\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        // Any exception from CreateDirectory, for example on a read-only or
                        // removed card, reaches the caller, because nothing in this method catches
                        // it.
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            searchPath = "MPE_ROOT\\";
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    searchPath = "VIDEO\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            // "" means no drive had MP_ROOT or MPE_ROOT, or a PSP folder was seen first.
            return "";
        }

        /// <summary>
        /// PSP	動画ファイルフォルダパス取得
        /// </summary>
        /// <returns></returns>
        private string getPspMovDirPath()
        {
            string searchPath = "PSP\\";
            string getPath = "";

            // The loop does not stop at the first hit; it only records whether any drive has a PSP
            // folder. That drive need not be the one where MP_ROOT is found later, because the
            // next scan covers every drive again.
            Boolean is_has_psp = false;
            string[] drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    is_has_psp = true;
                }
            }

            // With no PSP folder on any drive, the method returns "" before it creates any folder.
            if (! is_has_psp)
            {
                return "";
            }

            searchPath = "MP_ROOT\\";
            getPath = "";

            drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    // Like the other lookups, the VIDEO folder sits at the root of the drive
                    // holding MP_ROOT. For example, F:\MP_ROOT\ yields F:\VIDEO\, and that folder
                    // is created when it is missing.
                    searchPath = "VIDEO\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            searchPath = "MPE_ROOT\\";
            // This fallback runs only when no drive has MP_ROOT. It takes the first drive with
            // MPE_ROOT and gives the same kind of root-level VIDEO path.
            drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    searchPath = "VIDEO\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            // Reached when a PSP folder exists but neither MP_ROOT nor MPE_ROOT is present on any
            // drive.
            return "";
        }

        /// <summary>
        /// PSP	音楽ファイルフォルダパス取得
        /// </summary>
        /// <returns></returns>
        private string getPspMusicDirPath()
        {
            string searchPath = "PSP\\";
            string getPath = "";

            // This works like the PSP movie lookup, with the same PSP-presence gate, but the
            // target folder is MUSIC.
            Boolean is_has_psp = false;
            string[] drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    is_has_psp = true;
                }
            }

            if (! is_has_psp)
            {
                return "";
            }

            searchPath = "MP_ROOT\\";
            getPath = "";

            drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    // For example, F:\MP_ROOT\ gives F:\MUSIC\, created at the drive root when it
                    // is missing.
                    searchPath = "MUSIC\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            searchPath = "MPE_ROOT\\";
            drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    // This is the MPE_ROOT fallback for music, used only when no drive has
                    // MP_ROOT.
                    searchPath = "MUSIC\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            return "";
        }

        /// <summary>
        /// Android	動画ファイルフォルダパス取得
        /// </summary>
        /// <returns></returns>
        private string getAndMovDirPath()
        {
            // There is no PSP or MP_ROOT check here. The first drive with an Android folder at its
            // root is taken, and Video is used at that drive's root.
            string searchPath = "Android\\";
            string getPath = "";
            string[] drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    searchPath = "Video\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }
                    // For example, a card at F:\ with F:\Android\ gives "F:\Video\".
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            return "";
        }

        /// <summary>
        /// Android	音楽ファイルフォルダパス取得
        /// </summary>
        /// <returns></returns>
        private string getAndMusicDirPath()
        {
            // This uses the same Android detection as the movie lookup, but the result is the
            // nested media\audio folder on that drive.
            string searchPath = "Android\\";
            string getPath = "";
            string[] drives = System.IO.Directory.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (System.IO.Directory.Exists(drives[i] + searchPath))
                {
                    // The parent media folder is ensured first and then media\audio, so both
                    // levels exist before the path is returned.
                    searchPath = "media\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }

                    searchPath = "media\\audio\\";

                    if (!System.IO.Directory.Exists(drives[i] + searchPath))
                    {
                        System.IO.Directory.CreateDirectory(drives[i] + searchPath);
                    }

                    // For example, "F:\media\audio\" is returned when F:\Android\ exists.
                    getPath = (drives[i] + searchPath);

                    return getPath;
                }
            }

            return "";
        }

        /// <summary>
        /// ファイル名作成 [ . + 変換種類 + 任意のID = (例→ cache(2).flv ]
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        private string makeFileName(string fname)
        {
            // fname is a path without an extension. ".MP4" is added only for the existence tests
            // and is never part of the returned value.
            bool is_makeok = false;

            // Only files ending in .MP4 block a name; a file with another extension under the same
            // base name does not count.
            for (int i = 1; i < 65535; i++)
            {
                // This test does not depend on i, so it decides on the first pass: when fname.MP4
                // is free, fname is returned unchanged.
                if (!System.IO.File.Exists(fname + ".MP4"))
                {
                    is_makeok = true;
                    break;
                }
                else if (!System.IO.File.Exists(fname + "(" + i.ToString() + ").MP4"))
                {
                    // Otherwise the first free numbered name wins. With cache.MP4 and cache(1).MP4
                    // present, i=1 is taken, i=2 is free, and "cache(2)" is returned.
                    fname = fname + "(" + i.ToString() + ")";
                    is_makeok = true;
                    break;
                }
            }

            // This is reached only when every suffix from (1) to (65534) already exists; "" then
            // signals that no name was found.
            if (!is_makeok)
            {
                return "";
            }

            return fname;
        }

        /// <summary>
        /// Returns "OK" when the delete call completes and "NG" when it fails and the user declines
        /// to retry.
        /// </summary>
        private string DelFile(string path)
        {
            string Ret = "";

            try
            {
                // Ret is set before the delete, so it stays "OK" when File.Delete returns
                // normally. File.Delete raises no error for a file that does not exist, so a
                // missing file also yields "OK".
                Ret = "OK";
                File.Delete(path);
            }
            catch (System.Exception ex)
            {
                Ret = "NG";
                // Invoke runs the Yes/No dialog on the form's UI thread and blocks until the user
                // answers, so DelFile can be called from a worker thread. The message says the
                // file is in use and asks whether to retry after closing the program holding it.
                if ((DialogResult)this.Invoke((Func<DialogResult>)delegate { return MessageBox.Show(this, "ファイルが使用中のため、保存できません。\n" + "ファイルを使用しているプログラムを終了し、再度保存を行いますか？", "ファイルが使用中です", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation); }) == DialogResult.Yes)
                {
                    // Each Yes retries through a nested call with no retry limit, and the inner
                    // result replaces Ret. No leaves "NG".
                    Ret = DelFile(path);
                }
            }

            return Ret;
        }

        /// <summary>
        /// ログ(タイトルとurl)リスト書き込みとファイルへの書き込み
        /// </summary>
        /// <param name="title">表示するタイトル</param>
        /// <param name="url">url</param>
        private void AddLog(string title, string url)
        {
            // Adds one entry stamped with the current time to the log list view, then appends the
            // same entry to the log file, so the view and the file stay in step.
            System.Windows.Forms.ListViewItem logItem;

            DateTime dt = DateTime.Now;
            // The timestamp is DateTime.ToString in the current culture. That exact text is shown
            // in the first column and also written to the file.
            logItem = new System.Windows.Forms.ListViewItem(dt.ToString());
            logItem.SubItems.Add(title);
            logItem.SubItems.Add(url);

            // BeginUpdate and EndUpdate suspend redrawing while the row is inserted.
            listViewLog.BeginUpdate();
            //リストに追加
            listViewLog.Items.Add(logItem);
            listViewLog.EndUpdate();

            //ファイルへに書きだす
            StreamWriter writer = new StreamWriter(DocPath + DOCUMENT_NAME + ".log", true, System.Text.Encoding.GetEncoding("Shift_JIS"));         //追加で開く
            // Each file line holds three CSV cells: timestamp, title and URL, each passed through
            // MakeCell. Opening with append set to true keeps earlier entries. Characters that
            // Shift_JIS cannot encode are replaced when written.
            writer.WriteLine(MakeCell(logItem.Text) + "," + MakeCell(title) + "," + MakeCell(url));     //ファイルに書き込み
            // Close flushes the line to disk and releases the file so the next AddLog can reopen
            // it.
            writer.Close();
        }

        /// <summary>
        /// ログファイルからの読み込み
        /// </summary>
        /// <param name="datatime">日時</param>
        /// <param name="title">表示するタイトル</param>
        /// <param name="url">url</param>
        private void AddLog(string datatime, string title, string url)
        {
            // This overload rebuilds a row from stored values. It does not write to the file, so
            // loading the log does not append duplicates, and the given date text is shown exactly
            // as passed in.
            System.Windows.Forms.ListViewItem logItem;

            logItem = new System.Windows.Forms.ListViewItem(datatime);
            logItem.SubItems.Add(title);
            logItem.SubItems.Add(url);

            listViewLog.Items.Add(logItem);
        }


        /// <summary>
        /// CSVファイル書き込みの際に不正な文字と例外処理を行う
        /// </summary>
        /// <param name="s">セルの値</param>
        /// <returns>例外処理を行った変換後のセルの値</returns>
        private string MakeCell(string s)
        {
            // Doubles each quote and then wraps the cell in quotes when it contains a quote, a comma
            // or a line break. For example, a"b becomes "a""b" and a,b becomes "a,b".
            s = s.Replace("\"", "\"\"");
            if (Regex.IsMatch(s, "[\",\r\n]"))
            {
                s = "\"" + s + "\"";
            }
            // A cell without a quote, comma, CR or LF comes back unchanged; for example, abc stays
            // abc and an empty string stays empty.
            return s;
        }

        /// <summary>
        /// webエンジンでアドレスジャンプ
        /// </summary>
        /// <param name="url">URL</param>
        private void launchURL(string url)
        {
            // rundll32 with url.dll's FileProtocolHandler opens the URL with the shell's
            // registered handler for its scheme, for example the default browser for http.
            Process p = new Process();
            p.StartInfo.FileName = "rundll32.exe";
            // The URL is appended after a single space, with no quoting.
            p.StartInfo.Arguments = "url.dll,FileProtocolHandler " + url;
            p.StartInfo.UseShellExecute = true;

            p.Start();
        }

        /// <summary>
        /// 変換リストの追加
        /// </summary>
        private void AddList(string url, int site, int mode, string filepath, int usage, int asspect, int quality)
        {
            // The second constructor argument is the image index, so the site number also picks
            // the row's icon from the list view's image list.
            System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(url, site);

            // The mode only chooses the destination label shown in the row. An unlisted mode shows
            // a failure message and returns, so nothing is queued.
            switch (mode)
            {
                case MOV_CONVERT_TYPE_MP4_TO_ITUNES:
                case MOV_NOCONVERT_TO_ITUNES:
                case MOV_CONVERT_TYPE_MP3_TO_ITUNES:
                    listItem.SubItems.Add("iTunes へインポート");
                    break;
                case MOV_CONVERT_TYPE_MP4_TO_ANDROID:
                case MOV_NOCONVERT_TO_ANDROID:
                case MOV_CONVERT_TYPE_MP3_TO_ANDROID:
                    listItem.SubItems.Add("Android へ転送");
                    break;
                case MOV_CONVERT_TYPE_MP4_TO_PSP:
                case MOV_CONVERT_TYPE_MP3_TO_PSP:
                    listItem.SubItems.Add("PSP へ転送");
                    break;
                case MOV_CONVERT_TYPE_MP4_TO_WALKMAN:
                    listItem.SubItems.Add("WALKMAN へ転送");
                    break;
                case MOV_CONVERT_TYPE_MP4_TO_FILE:
                case MOV_CONVERT_TYPE_MP1:
                case MOV_CONVERT_TYPE_MOV:
                case MOV_CONVERT_TYPE_NO_CONVERT:
                case MOV_CONVERT_TYPE_MP3_TO_FILE:
                case MOV_CONVERT_TYPE_MP4_CONVERT:
                case MOV_CONVERT_TYPE_MP1_CONVERT:
                case MOV_CONVERT_TYPE_MOV_CONVERT:
                    listItem.SubItems.Add("ファイルに保存");
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("リストの追加に失敗しました");
                    return;
            }

            // The subitems are in a fixed order: destination label, site, mode, file path, usage,
            // aspect, quality, video id (the last URL segment).
            listItem.SubItems.Add(site.ToString());
            listItem.SubItems.Add(mode.ToString());
            listItem.SubItems.Add(filepath);
            listItem.SubItems.Add(usage.ToString());
            listItem.SubItems.Add(asspect.ToString());
            listItem.SubItems.Add(quality.ToString());
            listItem.SubItems.Add(url.Split('/')[url.Split('/').Length - 1]);

            listViewList.BeginUpdate();
            // The item is appended at the end, so the queue keeps the order in which entries were
            // added; the menu handlers check the resulting count to decide whether to start
            // doConvert.
            listViewList.Items.Add(listItem);
            listViewList.EndUpdate();
        }

        private void btnGetMovie_Click(object sender, EventArgs e)
        {
            // Focus moves to the embedded browser before the menu is built and shown.
            axWebBrowser1.Focus();

            string URL = txtURL.Text;

            //youtube
            if (Regex.IsMatch(URL, @"https?://(www\.){0,1}youtube.com", RegexOptions.Compiled) || Regex.IsMatch(URL, @"https?://(jp\.){0,1}youtube.com", RegexOptions.Compiled))
            {
                ForIPodHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForIPodHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ForIPhoneHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForIPhoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ForIPadHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForIPadHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileNoChangeHighQualityToolStripMenuItem.Enabled = true;

                ForWalkmanHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ForPspHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                ForPspHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizePspHighQualitySizeWideToolStripMenuItem.Enabled = true;

                ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Enabled = true;

            }
            else   //youtube以外
            {
                ForIPodHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForIPodHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ForIPhoneHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForIPhoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ForIPadHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForIPadHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileNoChangeHighQualityToolStripMenuItem.Enabled = false;

                ForWalkmanHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ForPspHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                ForPspHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizePspHighQualitySizeWideToolStripMenuItem.Enabled = false;

                ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Enabled = false;
            }

            //FC2
            if (Regex.IsMatch(URL, @"https?://(video\.){0,1}fc2.com", RegexOptions.Compiled))
            {
                // This FC2 block runs after the YouTube block and overrides it. An empty fc2mem
                // disables the high-quality items, and any other value enables them.
                if (fc2mem == "")
                {
                    ForIPodHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForIPodHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ForIPhoneHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForIPhoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileNoChangeHighQualityToolStripMenuItem.Enabled = false;

                    ForIPadHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForIPadHighQualitySizeWideToolStripMenuItem.Enabled = false;
                    ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ForWalkmanHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ForPspHighQualitySizeNomalToolStripMenuItem.Enabled = false;
                    ForPspHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizePspHighQualitySizeWideToolStripMenuItem.Enabled = false;

                    ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Enabled = false;
                    ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // With fc2mem set, FC2 pages get the same high-quality items that YouTube
                    // pages get.
                    ForIPodHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForIPodHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ForIPhoneHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForIPhoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileNoChangeHighQualityToolStripMenuItem.Enabled = true;

                    ForIPadHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForIPadHighQualitySizeWideToolStripMenuItem.Enabled = true;
                    ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ForWalkmanHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ForPspHighQualitySizeNomalToolStripMenuItem.Enabled = true;
                    ForPspHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizePspHighQualitySizeWideToolStripMenuItem.Enabled = true;

                    ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Enabled = true;
                    ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Enabled = true;
                }
            }

            //ニコニコ動画
            if (Regex.IsMatch(URL, @"https?://www.nicovideo.jp", RegexOptions.Compiled))
            {
                // The nicovideo test comes first, so the no-convert iPhone and iPad items follow
                // this priority: off for nicovideo, fc2mem-dependent for FC2, and on for every
                // other URL.
                ForIPhoneNoConvertToolStripMenuItem.Enabled = false;
                ForIPadNoConvertToolStripMenuItem.Enabled = false;

            }
            else if (Regex.IsMatch(URL, @"https?://(video\.){0,1}fc2.com", RegexOptions.Compiled))      //FC2
            {
                // The same fc2mem test that gates FC2's high-quality items also gates its
                // no-convert items.
                if (fc2mem == "")
                {
                    ForIPhoneNoConvertToolStripMenuItem.Enabled = false;
                    ForIPadNoConvertToolStripMenuItem.Enabled = false;
                }
                else
                {
                    ForIPhoneNoConvertToolStripMenuItem.Enabled = true;
                    ForIPadNoConvertToolStripMenuItem.Enabled = true;
                }

            }
            else         //ニコニコ動画以外FC2以外
            {

                ForIPhoneNoConvertToolStripMenuItem.Enabled = true;
                ForIPadNoConvertToolStripMenuItem.Enabled = true;

            }


            // The menu opens at the mouse cursor's screen position, using the enabled states just
            // set.
            contextMenuStripMovieGet.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);

            return;
        }

        private void ToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = txtURL.Text;
            string tag;
            string fpath = "";

            int usage = 0;
            int asspect = 0;
            int quality = 0;
            int convtype = 0;
            int filetype = 0;

            if (!url.ToLower().StartsWith("https://") && !url.ToLower().StartsWith("http://"))
            {
                url = "http://" + url;
            }

            // DLSite, a form field, is set to each candidate before that candidate's test, so
            // after the cascade it holds the first site that matched. The order is YouTube watch
            // URLs with v=, Google videoplay docid (http only), Dailymotion /video/, Ustream
            // recorded (http only), FC2 content pages, then nicovideo /watch/.
            DLSite = (int)PageType.YoutubeDL;

            if (!Regex.IsMatch(url, @"https?://(www\.){0,1}youtube.com/watch\?(.*)v=", RegexOptions.Compiled) && !Regex.IsMatch(url, @"https?://(jp\.){0,1}youtube.com/watch\?(.*)v=", RegexOptions.Compiled))      //youtube
            {
                DLSite = (int)PageType.GoogleDL;

                if (!Regex.IsMatch(url, @"http://(video\.){0,1}google.com/videoplay\?docid=", RegexOptions.Compiled) && !Regex.IsMatch(url, @"http://(video\.){0,1}google.co.jp/videoplay\?docid=", RegexOptions.Compiled))
                {
                    DLSite = (int)PageType.DailyDL;

                    if (!Regex.IsMatch(url, @"https?://(www\.){0,1}dailymotion.com/video/", RegexOptions.Compiled))
                    {
                        DLSite = (int)PageType.UstreamDL;

                        if (!Regex.IsMatch(url, @"http://www.ustream.tv/(.*)recorded/", RegexOptions.Compiled))
                        {
                            DLSite = (int)PageType.FC2DL;

                            if (!Regex.IsMatch(url, @"https?://(video\.){0,1}fc2.com/content/", RegexOptions.Compiled) && !Regex.IsMatch(url, @"https?://(video\.){0,1}fc2.com/a/content/", RegexOptions.Compiled))        //FC2
                            {
                                DLSite = (int)PageType.NicoNico;

                                if (!Regex.IsMatch(url, @"https?://www.nicovideo.jp/watch/", RegexOptions.Compiled))       //ニコニコ
                                {
                                    // No pattern matched, so DLSite becomes -1 and the user is
                                    // told the URL is invalid.
                                    DLSite = -1;
                                    MessageBox.Show("無効なURLです。");
                                    return;
                                }
                                // A nicovideo URL is accepted only when n_id is set. Otherwise the
                                // user is told to enter a user ID under File, Settings, and
                                // nothing is queued.
                                if (n_id.Length == 0)
                                {
                                    DLSite = -1;
                                    MessageBox.Show("ユーザーIDが設定されていません。\n" + "「ファイル」→「設定」から設定を行ってください。");
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // The clicked item's Tag string is the make id that every MakeID2 helper decodes. The
            // cast needs sender to be a ToolStripMenuItem whose Tag is a string.
            tag = (string)((ToolStripMenuItem)sender).Tag;
            // Tags 80 and 81 use the music save dialog. The FilterIndex stored here is later
            // replaced by MP3_TO_FILE inside MakeID2ConvertType.
            if (tag.Equals("80") || tag.Equals("81"))        //その他の音楽ファイルに変換
            {
                if (saveFileDialogMusic.ShowDialog() == DialogResult.Cancel)
                {
                    // Cancelling any of the three dialogs resets DLSite to -1 and queues nothing.
                    this.DLSite = -1;
                    return;
                }

                fpath = saveFileDialogMusic.FileName;
                convtype = saveFileDialogMusic.FilterIndex;        //ファイルフィルタの番号を取得
            }
            else if (tag.Equals("50") || tag.Equals("60"))        //その他のビデオファイルに変換
            {
                if (saveFileDialogNoResize.ShowDialog() == DialogResult.Cancel)
                {
                    this.DLSite = -1;
                    return;
                }

                fpath = saveFileDialogNoResize.FileName;

                // FilterIndex is 1-based. For example, 1 means flv kept as is, 2 mp4, 3 mpeg1, and
                // any other index mov.
                if (saveFileDialogNoResize.FilterIndex == 1)
                {
                    convtype = MOV_CONVERT_TYPE_NO_CONVERT;       //flv
                }
                else if (saveFileDialogNoResize.FilterIndex == 2)
                {
                    convtype = MOV_CONVERT_TYPE_MP4_CONVERT;       //mp4
                }
                else if (saveFileDialogNoResize.FilterIndex == 3)
                {
                    convtype = MOV_CONVERT_TYPE_MP1_CONVERT;       //mpeg1
                }
                else
                {
                    convtype = MOV_CONVERT_TYPE_MOV_CONVERT;       //mov
                }
            }
            else     //普通
            {
                if (saveFileDialogMovie.ShowDialog() == DialogResult.Cancel)
                {
                    this.DLSite = -1;
                    return;
                }

                fpath = saveFileDialogMovie.FileName;
                // For the normal movie dialog, the 1-based FilterIndex passes through
                // MakeID2ConvertType unchanged and becomes the mode that AddList switches on.
                convtype = saveFileDialogMovie.FilterIndex;        //ファイルフィルタの番号を取得
            }

            // All three values come from the same tag. For example, "41" gives usage iPhone,
            // quality high and aspect 16:9.
            usage = MakeID2Usage(tag);
            quality = MakeID2Quality(tag);
            asspect = MakeID2Asspect(tag);
            filetype = MakeID2ConvertType(tag, convtype);


            // The site argument is the DLSite value left by the cascade above.
            AddList(url, this.DLSite, filetype, fpath, usage, asspect, quality);

            // A count of 1 means the item just added is the only one in the queue, so doConvert is
            // started through the delegate's BeginInvoke on a thread-pool thread. When other items
            // are already queued, nothing new is started here.
            if (listViewList.Items.Count == 1)
            {
                doConvertDelegate DoList = new doConvertDelegate(doConvert);
                DoList.BeginInvoke(null, null);
            }

        }

        /// <summary>
        /// This handler uses the same site detection as ToFileToolStripMenuItem_Click but shows no
        /// save dialog. The file path is empty, and the mode comes from the tag alone.
        /// </summary>
        private void ToiTunesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = txtURL.Text;
            string tag;
            int usage = 0;
            int quality = 0;
            int asspect = 0;
            int convtype = 0;

            if (!url.ToLower().StartsWith("https://") && !url.ToLower().StartsWith("http://"))
            {
                url = "http://" + url;
            }

            DLSite = (int)PageType.YoutubeDL;

            if (!Regex.IsMatch(url, @"https?://(www\.){0,1}youtube.com/watch\?(.*)v=", RegexOptions.Compiled) && !Regex.IsMatch(url, @"https?://(jp\.){0,1}youtube.com/watch\?(.*)v=", RegexOptions.Compiled))      //youtube
            {
                DLSite = (int)PageType.GoogleDL;

                if (!Regex.IsMatch(url, @"http://(video\.){0,1}google.com/videoplay\?docid=", RegexOptions.Compiled) && !Regex.IsMatch(url, @"http://(video\.){0,1}google.co.jp/videoplay\?docid=", RegexOptions.Compiled))
                {
                    DLSite = (int)PageType.DailyDL;

                    if (!Regex.IsMatch(url, @"https?://(www\.){0,1}dailymotion.com/video/", RegexOptions.Compiled))
                    {
                        DLSite = (int)PageType.UstreamDL;

                        if (!Regex.IsMatch(url, @"http://www.ustream.tv/(.*)recorded/", RegexOptions.Compiled))
                        {
                            DLSite = (int)PageType.FC2DL;

                            if (!Regex.IsMatch(url, @"https?://(video\.){0,1}fc2.com/content/", RegexOptions.Compiled) && !Regex.IsMatch(url, @"https?://(video\.){0,1}fc2.com/a/content/", RegexOptions.Compiled))        //FC2
                            {
                                DLSite = (int)PageType.NicoNico;

                                if (!Regex.IsMatch(url, @"https?://www.nicovideo.jp/watch/", RegexOptions.Compiled))       //ニコニコ
                                {
                                    DLSite = -1;
                                    MessageBox.Show("無効なURLです。");
                                    return;
                                }
                                if (n_id.Length == 0)
                                {
                                    DLSite = -1;
                                    MessageBox.Show("ユーザーIDが設定されていません。\n" + "「ファイル」→「設定」から設定を行ってください。");
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            tag = (string)((ToolStripMenuItem)sender).Tag;

            usage = MakeID2Usage(tag);
            quality = MakeID2Quality(tag);
            asspect = MakeID2Asspect(tag);
            // Passing -1 selects the device branch of MakeID2ConvertType, so the tag alone decides
            // between the iTunes, Android, PSP and WALKMAN modes.
            convtype = MakeID2ConvertType(tag, -1);

            AddList(url, DLSite, convtype, "", usage, asspect, quality);

            // The same start rule as the file handler applies: doConvert starts only when this
            // item is the sole queue entry.
            if (listViewList.Items.Count == 1)
            {
                doConvertDelegate DoList = new doConvertDelegate(doConvert);
                DoList.BeginInvoke(null, null);
            }
        }

        private int MakeID2Quality(string makeid)
        {
            // Only tags in this first list give high quality. The second list returns the same
            // value as the fallback, so for example "21" gives high while "30" or an unknown tag
            // gives standard.
            if (makeid.Equals("20") || makeid.Equals("21") || makeid.Equals("40") || makeid.Equals("41") || makeid.Equals("60") || makeid.Equals("71") || makeid.Equals("81") || makeid.Equals("90") || makeid.Equals("91") || makeid.Equals("120") || makeid.Equals("140") || makeid.Equals("160") || makeid.Equals("161") || makeid.Equals("190") || makeid.Equals("191") || makeid.Equals("220") || makeid.Equals("221") || makeid.Equals("240") || makeid.Equals("241") || makeid.Equals("251") || makeid.Equals("261") || makeid.Equals("270") || makeid.Equals("271"))
            {
                return MOV_QUALITY_HIGH;
            }
            else if (makeid.Equals("10") || makeid.Equals("11") || makeid.Equals("30") || makeid.Equals("31") || makeid.Equals("50") || makeid.Equals("70") || makeid.Equals("80") || makeid.Equals("100") || makeid.Equals("101"))
            {
                return MOV_QUALITY_STANDARD;
            }
            else
            {
                return MOV_QUALITY_STANDARD;
            }
        }

        private int MakeID2Asspect(string makeid)
        {
            // The tag's parity alone sets the aspect: even is 4:3 and odd is 16:9, so "160" gives
            // 4:3 and "161" gives 16:9. A non-numeric tag makes int.Parse throw a FormatException.
            if (int.Parse(makeid) % 2 == 0)
            {
                return ASSPECT_4_3;
            }
            else
            {
                return ASSPECT_16_9;
            }
        }

        private int MakeID2Usage(string makeid)
        {
            // The groups are tested in order. Any tag not listed, such as "70", "80" or "250",
            // falls through to the final return and gets the iPod usage, the same as tags 10 to
            // 21.
            if (makeid.Equals("10") || makeid.Equals("11") || makeid.Equals("20") || makeid.Equals("21"))
            {
                return MOV_FOR_IPOD;
            }

            if (makeid.Equals("30") || makeid.Equals("31") || makeid.Equals("40") || makeid.Equals("41") || makeid.Equals("120"))
            {
                return MOV_FOR_IPHONE;
            }

            if (makeid.Equals("90") || makeid.Equals("91") || makeid.Equals("100") || makeid.Equals("101") || makeid.Equals("140"))
            {
                return MOV_FOR_IPAD;
            }

            if (makeid.Equals("50") || makeid.Equals("60"))
            {
                return MOV_FOR_PC;
            }

            if (makeid.Equals("150") || makeid.Equals("151") || makeid.Equals("160") || makeid.Equals("161") || makeid.Equals("170"))
            {
                return MOV_FOR_ANDROID_S;
            }

            if (makeid.Equals("180") || makeid.Equals("181") || makeid.Equals("190") || makeid.Equals("191") || makeid.Equals("200"))
            {
                return MOV_FOR_ANDROID_T;
            }

            if (makeid.Equals("210") || makeid.Equals("211") || makeid.Equals("220") || makeid.Equals("221"))
            {
                return MOV_FOR_PSP;
            }

            if (makeid.Equals("230") || makeid.Equals("231") || makeid.Equals("240") || makeid.Equals("241"))
            {
                return MOV_FOR_VITA;
            }

            if (makeid.Equals("270") || makeid.Equals("271") || makeid.Equals("280") || makeid.Equals("281"))
            {
                return MOV_FOR_WALKMAN;
            }

            return MOV_FOR_IPOD;
        }

        private int MakeID2ConvertType(string makeid, int dialogIndex)
        {
            // A negative index marks a call without a dialog; in this file only the iTunes handler
            // passes -1. For example, "151" gives MP4_TO_ANDROID, "120" gives NOCONVERT_TO_ITUNES,
            // and an unlisted tag such as "10" gives MP4_TO_ITUNES.
            if (dialogIndex < 0)
            {
                if (makeid.Equals("70") || makeid.Equals("71"))
                {
                    return (MOV_CONVERT_TYPE_MP3_TO_ITUNES);
                }
                else if (makeid.Equals("250") || makeid.Equals("251"))
                {
                    return (MOV_CONVERT_TYPE_MP3_TO_ANDROID);
                }
                else if (makeid.Equals("260") || makeid.Equals("261"))
                {
                    return (MOV_CONVERT_TYPE_MP3_TO_PSP);
                }
                else if (makeid.Equals("120") || makeid.Equals("140"))
                {
                    return MOV_NOCONVERT_TO_ITUNES;
                }
                else if (makeid.Equals("170") || makeid.Equals("200"))
                {
                    return MOV_NOCONVERT_TO_ANDROID;
                }
                else if (makeid.Equals("150") || makeid.Equals("151") || makeid.Equals("160") || makeid.Equals("161") || makeid.Equals("180") || makeid.Equals("181") || makeid.Equals("190") || makeid.Equals("191"))
                {
                    return MOV_CONVERT_TYPE_MP4_TO_ANDROID;
                }
                else if (makeid.Equals("210") || makeid.Equals("211") || makeid.Equals("220") || makeid.Equals("221"))
                {
                    return MOV_CONVERT_TYPE_MP4_TO_PSP;
                }
                else if (makeid.Equals("270") || makeid.Equals("271") || makeid.Equals("280") || makeid.Equals("281"))
                {
                    return MOV_CONVERT_TYPE_MP4_TO_WALKMAN;
                }
                else
                {
                    return MOV_CONVERT_TYPE_MP4_TO_ITUNES;
                }
            }
            else
            {
                // With a dialog, only the music tags 80 and 81 override the index. Any other tag
                // returns the given index unchanged, whether it is a raw FilterIndex or a constant
                // chosen by the caller.
                if (makeid.Equals("80") || makeid.Equals("81"))
                {
                    return MOV_CONVERT_TYPE_MP3_TO_FILE;
                }
                else
                {
                    return dialogIndex;
                }
            }
        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the fixed vendor page through launchURL, using the shell's handler for http
            // links.
            launchURL("http://www.software-vendor.example");
        }

    }
}
