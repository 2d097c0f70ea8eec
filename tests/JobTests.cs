// One test a job of the program, each through the main window as InitializeComponent builds it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxSHDocVw;
using mshtml;
using Xunit;

namespace iTube.Tests
{
    /// <summary>
    /// Each test builds its own Window inside a using block, so the form is disposed before the
    /// next test runs. Most tests call WriteSettings first. The first test skips it, and in that
    /// test the start waits on the configuration dialog.
    /// </summary>
    public class JobTests : Fixture
    {
        private const string YouTube1 = "https://www.youtube.com/watch?v=sm1001";

        /// <summary>
        /// Counts the update-check requests the local test server has logged so far. A test reads
        /// the count before and after a start, so requests from earlier tests cancel out.
        /// </summary>
        private static int UpdateRequests()
        {
            // server.log sits in the same folder as the file named by SITES_STATE. If that
            // variable is unset, GetDirectoryName returns null and Path.Combine throws.
            string log = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("SITES_STATE")), "server.log");
            // A line counts if it contains movInfo.php anywhere, so one start that asks once adds
            // exactly 1.
            return File.ReadAllLines(log).Count(l => l.Contains("movInfo.php"));
        }

        /// <summary>Asserts the last log row and the last line of upod_music4.log name title and url.</summary>
        private static void AssertLogged(Window w, string title, string url)
        {
            // Takes the newest row. An empty log list makes the index -1 and throws instead of
            // asserting.
            ListViewItem row = w.Log.Items[w.Log.Items.Count - 1];
            // Sub-item 1 holds the title and sub-item 2 the URL. Comparing them as one array shows
            // both values in a single failure message.
            Assert.Equal(new[] { title, url }, new[] { row.SubItems[1].Text, row.SubItems[2].Text });
            // The log file is read as Shift_JIS so Japanese titles match the strings written. Only
            // the final line matters here.
            string last = File.ReadAllLines(Path.Combine(Doc, "upod_music4.log"), System.Text.Encoding.GetEncoding("Shift_JIS")).Last();
            // Only the end of the line is checked, so whatever fields come before the title may
            // vary.
            Assert.EndsWith("," + title + "," + url, last);
        }

        [Fact]
        public void StartAsksForSettingsFirstLoadsTheHomePageAndChecksForUpdates()
        {
            int before = UpdateRequests();
            // The answer is registered before the Window exists, because the dialog opens while
            // the window is being built. The assertion right after construction expects it already
            // answered.
            var dialog = Modal.Answer("FormConfig", f => Ref.Field<Button>(f, "buttonOK").PerformClick());
            using (var w = new Window())
            {
                Assert.Equal("設定", dialog.Result);
                Assert.True(File.Exists(Path.Combine(Doc, "settings.ini")));
                Assert.Equal("https://www.youtube.com/", w.Browser.LocationURL);
                Assert.Equal(w.Browser.LocationURL, w.Get<TextBox>("txtURL").Text);
                // Exactly one new update request is expected per start.
                Assert.Equal(before + 1, UpdateRequests());
            }
        }

        [Fact]
        public void SettingsAreSavedEncryptedAndReadBackAtTheNextStart()
        {
            // A settings file exists before the start, so the configuration dialog opens only when
            // the menu item is clicked.
            WriteSettings();
            string folder = Directory.CreateDirectory(Path.Combine(Tmp, "music")).FullName;
            using (var w = new Window())
            {
                // The handler fills every field and then presses OK. The menu click below is what
                // opens the dialog.
                var dialog = Modal.Answer("FormConfig", f =>
                {
                    Ref.Field<TextBox>(f, "textBoxItunes").Text = folder;
                    Ref.Field<TextBox>(f, "textBoxNicoId").Text = "user@example.com";
                    Ref.Field<TextBox>(f, "textBoxNicoPw").Text = "nicopass";
                    Ref.Field<TextBox>(f, "textBoxFc2Id").Text = "free@example.com";
                    Ref.Field<TextBox>(f, "textBoxFc2Pw").Text = "fc2free";
                    // Index 7 is expected back as VolumeCnt "7". Index 3 for the home page comes
                    // back as "3" and makes the next start open the fourth home page, the
                    // dailymotion one.
                    Ref.Field<ComboBox>(f, "comboBoxVolume").SelectedIndex = 7;
                    Ref.Field<ComboBox>(f, "comboBoxHomepage").SelectedIndex = 3;
                    Ref.Field<RadioButton>(f, "radioButtonMpeg4").Checked = true;
                    Ref.Field<CheckBox>(f, "checkBoxHanten").Checked = true;
                    Ref.Field<CheckBox>(f, "checkBoxWebm").Checked = true;
                    Ref.Field<Button>(f, "buttonOK").PerformClick();
                });
                w.Click("設定ToolStripMenuItem");
                // A non-null result shows that the dialog opened and the handler ran.
                Assert.NotNull(dialog.Result);
            }
            string ini = File.ReadAllText(Path.Combine(Doc, "settings.ini"));
            // The mail address must not appear in plain text in the file.
            Assert.DoesNotContain("user@example.com", ini);
            // Encrypting the same input with the same Key must give the same text, or these
            // Contains checks could never match.
            Assert.Contains("n_pw=" + FormMain.EncryptString("nicopass", Key), ini);
            Assert.Contains("VolumeCnt=" + FormMain.EncryptString("7", Key), ini);

            // The static fields are cleared so the second start can only get these values by
            // reading settings.ini back. Otherwise the first window's values would still be in
            // place.
            FormMain.n_id = FormMain.n_pw = FormMain.f_id = FormMain.f_pw = FormMain.VolumeCnt = FormMain.homepage = null;
            FormMain.containWebm = false;
            using (var w = new Window())
            {
                // The folder comes back with a trailing slash. Both the MPEG-4 radio button and
                // the checked flip box read back as "0".
                Assert.Equal(new[] { folder + "/", "user@example.com", "nicopass", "free@example.com", "fc2free", "7", "3", "0", "0" },
                    new[] { FormMain.itunes_path, FormMain.n_id, FormMain.n_pw, FormMain.f_id, FormMain.f_pw, FormMain.VolumeCnt, FormMain.homepage, FormMain.vcodec_check, FormMain.hanten_check });
                Assert.True(FormMain.containWebm);
                Assert.Equal("http://www.dailymotion.com/jp", w.Browser.LocationURL);
            }
        }

        [Fact]
        public void BrowseWithAddressBoxHistoryHomeMenuTabsAndPopUps()
        {
            WriteSettings();
            using (var w = new Window())
            {
                AxWebBrowser b = w.Browser;
                w.Browse("video.google.com/");
                Assert.Equal("http://video.google.com/", b.LocationURL);
                Assert.Equal(b.LocationURL, w.Get<TextBox>("txtURL").Text);
                // After a finished load, the status label shows the done text and the progress bar
                // is hidden.
                Assert.Equal("完了", w.Get<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
                Assert.False(w.Get<ToolStripProgressBar>("toolStripProgressBar1").Visible);
                // With no forward history, the forward button stays disabled.
                Assert.False(w.Get<Button>("BtnNext").Enabled);
                w.Click("BtnPrev");
                // Going back returns to the start page loaded at launch.
                Assert.Equal("https://www.youtube.com/", w.Get<TextBox>("txtURL").Text);
                w.Click("BtnNext");
                w.Click("BtnReload");
                w.Click("BtnStop");
                // Forward, reload and stop together must leave the page where it was, with no
                // forward history.
                Assert.Equal("http://video.google.com/", b.LocationURL);
                Assert.False(w.Get<Button>("BtnNext").Enabled);

                // Switching to the queue tab selects tab 1 and relabels the button.
                w.Click("BtnTabChange");
                Assert.Equal(1, w.Get<TabControl>("tabControl1").SelectedIndex);
                Assert.Equal("ブラウザを表示", w.Get<Button>("BtnTabChange").Text);
                // Pairs of menu item name and expected URL. The loop steps by two.
                var home = new[]
                {
                    "youTubeのTOPToolStripMenuItem", "https://www.youtube.com/", "googleVideoのTOPToolStripMenuItem", "http://video.google.com/",
                    "ニコニコ動画のTOPToolStripMenuItem", "http://www.nicovideo.jp/", "dailymotionのTOPToolStripMenuItem", "http://www.dailymotion.com/jp",
                    "uSTREAMのTOPToolStripMenuItem", "http://www.ustream.tv/", "fC2動画のTOPToolStripMenuItem", "http://video.fc2.com/",
                };
                for (int i = 0; i < home.Length; i += 2)
                {
                    w.Click(home[i]);
                    Assert.Equal(home[i + 1], b.LocationURL);
                    // Every home-page item also switches back to the browser tab, which was left
                    // on tab 1 above.
                    Assert.Equal(0, w.Get<TabControl>("tabControl1").SelectedIndex);
                }
                // The last page loaded, the FC2 top page, must actually render its body.
                Assert.Contains("FC2動画", ((DispHTMLDocument)b.Document).body.innerHTML);

                // A niconico page logs in and opens itself again: 戻る still leaves it, past the login page.
                FormMain.n_id = "user@example.com";
                FormMain.n_pw = "nicopass";
                string nico = "https://www.nicovideo.jp/watch/sm1001";
                w.Browse(YouTube1);
                w.Browse(nico);
                // Up to two back presses are allowed, in case the login page stays in the history.
                // The loop stops as soon as the earlier page is reached.
                for (int i = 0; i < 2 && b.LocationURL != YouTube1; i++)
                {
                    w.Click("BtnPrev");
                }
                Assert.Equal(YouTube1, b.LocationURL);
                for (int i = 0; i < 2 && b.LocationURL != nico; i++)
                {
                    w.Click("BtnNext");
                }
                Assert.Equal(nico, b.LocationURL);

                // A pop-up request whose target is YouTube1 is raised by hand.
                var popup = new DWebBrowserEvents2_NewWindow3Event(null, false, 0, b.LocationURL, YouTube1);
                w.Call("axWebBrowser1_NewWindow3", b, popup);
                // The handler must cancel the new window and load its target in the same pane,
                // which the address box then shows.
                Assert.True(popup.cancel);
                Assert.Equal(YouTube1, w.Get<TextBox>("txtURL").Text);
            }
        }

        [Fact]
        public void NiconicoAndFc2LogInWhenTheirPagesAreVisited()
        {
            // Settings here include niconico and paid FC2 accounts, so visiting those sites
            // triggers the logins.
            WriteSettings(nico: true, fc2: "paid@example.com", fc2Pw: "fc2paid");
            using (var w = new Window())
            {
                // No login has happened until a niconico page is visited.
                Assert.False((bool)w.Call("isNiconicoLogined"));
                w.Click("ニコニコ動画のTOPToolStripMenuItem");
                Assert.True((bool)w.Call("isNiconicoLogined"));

                // Logs in through the browser pane; the membership check that follows runs in a
                // WebBrowser, which has no engine under Mono, so it waits out its timeouts (~13 s).
                w.Browse("http://video.fc2.com/content/sm1001");
                Assert.Contains("paid@example.com", ((DispHTMLDocument)w.Browser.Document).body.innerHTML);
                // FC2 sets an fcu cookie on login, and its presence shows the login went through.
                Assert.Contains("fcu=", FormMain.GetCookies("http://video.fc2.com/"));
            }
        }

        [Fact]
        public void LoginFormsCarryReservedCharactersOfMailAndPassword()
        {
            // The test server reads its accounts from this file. The file is swapped for one whose
            // mail and password hold +, &, = and %, and restored in finally even if an assertion
            // fails.
            string accounts = Environment.GetEnvironmentVariable("SITES_ACCOUNTS");
            string saved = File.ReadAllText(accounts);
            // These characters have special meaning in form-encoded bodies. The logins below
            // succeed only if both values reach the server percent-encoded.
            File.WriteAllText(accounts, "{\"niconico\": {\"a+b@example.com\": \"p&ss=1%+\"},"
                + " \"fc2\": {\"a+b@example.com\": {\"password\": \"p&ss=1%+\", \"paid\": false}}}");
            try
            {
                WriteSettings();
                using (var w = new Window())
                {
                    w.Call("niconicoLogin", "a+b@example.com", "p&ss=1%+", "");
                    Assert.True((bool)w.Call("isNiconicoLogined"));
                    w.Call("fc2Login", "a+b@example.com", "p&ss=1%+");
                    Assert.Contains("fcu=", FormMain.GetCookies("http://video.fc2.com/"));
                }
            }
            finally
            {
                File.WriteAllText(accounts, saved);
            }
        }

        [Fact]
        public void YouTubeHighQualityToITunesIsMergedConvertedMovedImportedAndLogged()
        {
            WriteSettings();
            using (var w = new Window())
            {
                // Queues YouTube1 through the high-quality iTunes menu item, and WaitQueue lets
                // the queue finish.
                w.Get(YouTube1, "ForIPodHighQualitySizeNomalToolStripMenuItem");
                w.WaitQueue();
                string file = Path.Combine(Itunes, Title1 + ".mp4");
                // Streams reports the stream kinds, then width and height. This expects audio and
                // video merged at 320 by 240.
                Assert.Equal("audio video,320,240", Streams(file));
                // library.txt lists the file name, showing the movie was imported into the
                // library.
                Assert.Equal(Title1 + ".mp4", File.ReadAllText(Path.Combine(Library, "library.txt")).Trim());
                Assert.Equal("完了しました", w.Status);
                AssertLogged(w, Title1, YouTube1);
            }
        }

        [Fact]
        public void MovieToAFileReplacesTheChosenFile()
        {
            WriteSettings();
            string path = Path.Combine(Tmp, "movie.mp4");
            // The target file exists with dummy text beforehand. A valid movie afterwards shows it
            // was replaced, not skipped.
            File.WriteAllText(path, "old");
            using (var w = new Window())
            {
                w.GetToFile(YouTube1, PageType.YoutubeDL, "30", 1, path);
                w.WaitQueue();
                // The replaced file holds audio and video at 480 by 320.
                Assert.Equal("audio video,480,320", Streams(path));
                AssertLogged(w, Title1, YouTube1);
            }
        }

        [Fact]
        public void MovieToAPspFolderWithItsThumbnail()
        {
            WriteSettings();
            // A Drive with the two folders is set up for the length of the test and disposed after
            // the window.
            using (new Drive("/PSP", "/MP_ROOT"))
            using (var w = new Window())
            {
                w.Get(YouTube1, "ForPspStandardSizeNomalToolStripMenuItem");
                w.WaitQueue();
                // The movie lands in the VIDEO folder with an upper-case MP4 extension, and a 160
                // by 120 JPEG thumbnail of the same name sits beside it.
                Assert.Equal("audio video,368,272", Streams("/VIDEO/" + Title1 + ".MP4"));
                Assert.Equal("video,160,120", Streams("/VIDEO/" + Title1 + ".jpg"));
            }
        }

        [Fact]
        public void MovieToAndroidThroughMtp()
        {
            WriteSettings();
            // A temporary folder is offered as the MTP device through MTP_DEVICE.
            string device = Directory.CreateDirectory(Path.Combine(Tmp, "mtp")).FullName;
            Environment.SetEnvironmentVariable("MTP_DEVICE", device);
            using (var w = new Window())
            {
                w.Get(YouTube1, "ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem");
                w.WaitQueue();
                Assert.Equal("audio video,480,320", Streams(Path.Combine(device, Title1 + ".mp4")));
                // The movie goes to the device folder, and no copy is left in the documents
                // folder.
                Assert.False(File.Exists(Path.Combine(Doc, Title1 + ".mp4")));
            }
        }

        [Fact]
        public void WithNoAndroidDriveNorMtpDeviceTheItemIsDroppedAndTheQueueGoesOn()
        {
            WriteSettings();
            string path = Path.Combine(Tmp, "movie.mp4");
            using (var w = new Window())
            {
                w.Get(YouTube1, "ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem");
                // A second item is queued directly behind the Android one. Its file path ends in
                // .mp4.
                w.Call("AddList", "https://www.youtube.com/watch?v=so1002", 0, 4, path, 2, 0, 0);
                w.WaitQueue();
                // The dropped Android item must not stop the queue. The second item still
                // completes, and its file ends up with the .flv extension of what was fetched
                // instead of the .mp4 given.
                Assert.True(File.Exists(Path.Combine(Tmp, "movie.flv")));
                // The get button is enabled again once the queue is done.
                Assert.True(w.Get<Button>("btnGetMovie").Enabled);
            }
        }

        [Fact]
        public void MusicToAnMp3File()
        {
            WriteSettings();
            string path = Path.Combine(Tmp, "song.mp3");
            using (var w = new Window())
            {
                w.GetToFile(YouTube1, PageType.YoutubeDL, "80", 1, path);
                w.WaitQueue();
                // Format tag 80 produces a file with an audio stream only.
                Assert.Equal("audio", Streams(path));
                AssertLogged(w, Title1, YouTube1);
            }
        }

        [Theory]
        [InlineData("http://video.google.com/videoplay?docid=so1002", PageType.GoogleDL, "50", ".flv", 240)]
        [InlineData("https://www.nicovideo.jp/watch/sm1001", PageType.NicoNico, "50", ".flv", 240)]
        [InlineData("https://www.nicovideo.jp/watch/so1002", PageType.NicoNico, "50", ".flv", 240)]
        [InlineData("https://www.nicovideo.jp/watch/nm1003", PageType.NicoNico, "50", ".swf", 240)]
        [InlineData("https://www.dailymotion.com/video/sm1001", PageType.DailyDL, "50", ".flv", 240)]
        [InlineData("http://www.ustream.tv/recorded/nm1003", PageType.UstreamDL, "50", ".flv", 240)]
        [InlineData("http://video.fc2.com/content/so1002", PageType.FC2DL, "60", ".flv", 720)]
        public void DownloadFromEachOtherSite(string url, PageType site, string tag, string extension, int height)
        {
            // Paid FC2 and niconico accounts are set, since some of these sites need a login
            // first.
            WriteSettings(nico: true, fc2: "paid@example.com", fc2Pw: "fc2paid");
            using (var w = new Window())
            {
                // Every case asks for movie.mp4, but the saved file keeps the site's own
                // extension. The nm1003 niconico case gives .swf and the others .flv.
                w.GetToFile(url, site, tag, 4, Path.Combine(Tmp, "movie.mp4"));
                w.WaitQueue();
                string streams = Streams(Path.Combine(Tmp, "movie" + extension));
                Assert.StartsWith("audio video,", streams);
                // Only the height is checked. The FC2 case with tag 60 expects 720 and the rest
                // 240.
                Assert.EndsWith("," + height, streams);
                // Items[0] is the only log entry, since each case downloads one item in a new
                // window.
                Assert.Equal(url, w.Log.Items[0].SubItems[2].Text);
            }
        }

        [Fact]
        public void QueueRowsMoveUpAndDownAndAreDeletedWithAllTheirSettings()
        {
            WriteSettings();
            using (var w = new Window())
            {
                w.Call("AddList", YouTube1, 0, 0, "", 0, 0, 1);
                w.Call("AddList", "http://video.google.com/videoplay?docid=so1002", 1, 1, "/tmp/b.mp4", 1, 1, 0);
                w.Call("AddList", "https://www.dailymotion.com/video/nm1003", 4, 7, "", 6, 0, 1);
                // A row is its image index plus every sub-item's text. Comparing these strings
                // checks that a move or delete carries the whole row with all its settings, not
                // just the URL.
                Func<int, string> row = i => w.Queue.Items[i].ImageIndex + "|" + string.Join("|", w.Queue.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                string a = row(0), b = row(1), c = row(2);
                w.Click("BtnTabChange");

                w.Queue.Items[2].Selected = true;
                w.Click("BtnUpItem");
                // Up on the last row swaps it with the one above: a, c, b.
                Assert.Equal(new[] { a, c, b }, new[] { row(0), row(1), row(2) });
                w.Click("BtnUpItem");
                // A second Up leaves c at index 1.
                Assert.Equal(c, row(1));
                w.Click("BtnDownItem");
                // Down moves c back to the end, restoring a, b, c.
                Assert.Equal(new[] { a, b, c }, new[] { row(0), row(1), row(2) });

                // Deleting the selected last row leaves a and b, and the selection moves to the
                // new last row.
                w.Click("BtnDelItem");
                Assert.Equal(new[] { a, b }, new[] { row(0), row(1) });
                Assert.True(w.Queue.Items[1].Selected);

                // Double-clicking the queue opens the selected row's URL (b) in the browser and
                // switches back to tab 0.
                w.Call("listViewList_MouseDoubleClick", w.Queue, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal("http://video.google.com/videoplay?docid=so1002", w.Browser.LocationURL);
                Assert.Equal(0, w.Get<TabControl>("tabControl1").SelectedIndex);
            }
        }

        [Fact]
        public void WhileAnItemRunsWaitingRowsMoveAndTheRunningOneIsCancelled()
        {
            WriteSettings();
            string google = "http://video.google.com/videoplay?docid=so1002", ustream = "http://www.ustream.tv/recorded/nm1003";
            using (var w = new Window())
            {
                var statuses = new List<string>();
                // Every change of the status label is recorded, so a message that is soon
                // overwritten can still be found afterwards.
                w.Get<Label>("lblStatus").TextChanged += (s, e) => statuses.Add(w.Status);
                w.Call("AddList", YouTube1, 0, 0, "", 0, 0, 0);
                w.Call("AddList", google, 1, 0, "", 0, 0, 0);
                w.Call("AddList", ustream, 5, 0, "", 0, 0, 0);
                w.Start();
                // The worker waits on the window's thread, so it goes on only while this thread pumps.
                Assert.True(Ref.WaitFor(() => w.Queue.Items[0].ImageIndex == 3, 30));
                w.Click("BtnTabChange");
                w.Queue.Items[2].Selected = true;
                // Up, Down, Up leaves ustream one place higher, ahead of google, while the running
                // first row stays where it is.
                w.Click("BtnUpItem");
                w.Click("BtnDownItem");
                w.Click("BtnUpItem");
                w.Click("BtnCancel");
                // WaitQueue is told that two items remain after the cancel.
                w.WaitQueue(2);
                Assert.Contains("中止しました", statuses);
                // The cancelled YouTube1 item is never logged, and the other two are logged in
                // their new order.
                Assert.Equal(new[] { ustream, google }, w.Log.Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text));
            }
        }

        [Fact]
        public void LogIsWrittenReadBackSortedAndDeleted()
        {
            WriteSettings();
            // The quoted title checks escaping. Sorting puts "a title" first, then the quoted
            // title, then "c title".
            string[] titles = { "b \"quoted\" title", "a title", "c title" };
            string[] urls = { YouTube1, "http://www.ustream.tv/recorded/nm1003", "https://www.dailymotion.com/video/so1002" };
            using (var w = new Window())
            {
                for (int i = 0; i < 3; i++)
                {
                    // The entries are written while the first window is open and read back by a
                    // second one below.
                    w.Call("AddLog", titles[i], urls[i]);
                }
            }
            string log = Path.Combine(Doc, "upod_music4.log");
            // In the file, the title is wrapped in quotes and its inner quotes are doubled, as in
            // CSV.
            Assert.Contains(",\"b \"\"quoted\"\" title\"," + YouTube1, File.ReadAllText(log));

            using (var w = new Window())
            {
                Func<int, string[]> column = c => w.Log.Items.Cast<ListViewItem>().Select(r => r.SubItems[c].Text).ToArray();
                // Read back in file order, the titles and URLs match what was written.
                Assert.Equal(titles, column(1));
                Assert.Equal(urls, column(2));
                w.Click("BtnTabChange");
                // The first click on the title column sorts ascending and the second click
                // descending.
                w.Call("listViewLog_ColumnClick", w.Log, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "a title", titles[0], "c title" }, column(1));
                w.Call("listViewLog_ColumnClick", w.Log, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "c title", titles[0], "a title" }, column(1));

                w.Log.Items[1].Selected = true;
                // Deleting the middle row rewrites the file with the rows in their current
                // on-screen order, so "c title" becomes the first line.
                w.Click("BtnLogDelete");
                Assert.Equal(new[] { "c title", "a title" }, column(1));
                string[] lines = File.ReadAllLines(log, System.Text.Encoding.GetEncoding("Shift_JIS"));
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(",c title," + urls[2], lines[0]);

                w.Log.Items[1].Selected = true;
                // Double-clicking opens the selected row's URL, which is the ustream URL of "a
                // title".
                w.Call("listViewLog_MouseDoubleClick", w.Log, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal(urls[1], w.Browser.LocationURL);
            }
        }

        [Fact]
        public void AnotherVersionIsOfferedAndYesStartsTheUpdater()
        {
            WriteSettings();
            // The zip name follows UPDATE_VERSION, defaulting to 1.0.0.0. The same name is passed
            // in the offer and looked for on disk.
            string name = "update-" + (Environment.GetEnvironmentVariable("UPDATE_VERSION") ?? "1.0.0.0") + ".zip";
            using (var w = new Window())
            {
                // The question is answered Yes, which starts the updater.
                var question = Modal.MessageBox(DialogResult.Yes);
                w.Call("OfferUpdate", "2.0.0.0,http://www.melvovex.com/liveupdate/download/" + name);
                Assert.Equal("最新版が公開されています。今すぐアップデートしますか？", question.Result);
            }
            // The updater runs on its own and may take a while, so up to 60 seconds are allowed
            // for the zip to appear under Tmp/update after the window is gone.
            Assert.True(Ref.WaitFor(() => File.Exists(Path.Combine(Tmp, "update", name)), 60), "the updater saved nothing");
        }

        [Fact]
        public void ASecondStartIsRefused()
        {
            WriteSettings();
            // Mono's named mutexes are process-wide only, so the running start is a thread that holds it.
            var held = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            // A Mutex must be released by the thread that acquired it. So this thread takes it,
            // signals held, and holds it until done is set.
            var other = new Thread(() =>
            {
                var m = new Mutex(false, "upod_music4");
                m.WaitOne();
                held.Set();
                done.WaitOne();
                m.ReleaseMutex();
            });
            other.Start();
            // The window is not built until the mutex is surely held.
            held.WaitOne();
            try
            {
                // The refusal message box is answered OK.
                var refusal = Modal.MessageBox(DialogResult.OK);
                using (var w = new Window())
                {
                    Assert.Equal("既に起動しています。", refusal.Result);
                    Assert.True(w.Form.IsDisposed); // Application.Exit closed the window
                }
                Application.DoEvents(); // takes the quit message Application.Exit posted
            }
            finally
            {
                // In finally, the holder is released and joined even when an assertion fails, so
                // later tests can take the mutex.
                done.Set();
                other.Join();
            }
        }

        [Fact]
        public void AClickOnAUstreamChannelPageArmsTheKeyHelper()
        {
            WriteSettings();
            using (var w = new Window())
            {
                w.Click("uSTREAMのTOPToolStripMenuItem");
                // Visiting the Ustream top page sets mouseHookFlg.
                Assert.True(w.Get<bool>("mouseHookFlg"));
                // The timer's key sequence (SendKeys) crashes Mono under Xvfb (SIGSEGV in
                // Xutf8LookupString), so it is kept from ticking: this test sees the timer armed.
                var timer = w.Get<System.Windows.Forms.Timer>("timer");
                // 600000 ms is ten minutes, far longer than the waits below.
                timer.Interval = 600000;
                X11.Activate(w.Form.Handle);
                try
                {
                    Assert.True(Ref.WaitFor(() => Form.ActiveForm == w.Form, 10));
                    // The cursor is placed 200 pixels from the left and 100 above the bottom of
                    // the client area, then a button release is posted to the window.
                    Cursor.Position = w.Form.PointToScreen(new Point(200, w.Form.ClientSize.Height - 100));
                    X11.Post(w.Form.Handle, 0x202); // WM_LBUTTONUP
                    // The release is expected to enable the timer within ten seconds.
                    Assert.True(Ref.WaitFor(() => timer.Enabled, 10));
                }
                finally
                {
                    // The timer is disabled, the window deactivated and the mouse hook disposed,
                    // so none of them outlive the test.
                    timer.Enabled = false;
                    X11.Activate(IntPtr.Zero);
                    w.Get<HongliangSoft.Utilities.Gui.MouseHook>("mouseHookUst").Dispose();
                }
            }
        }
    }
}
