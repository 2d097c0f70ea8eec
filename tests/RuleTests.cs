// The rules and error paths that the jobs rest on, each through FormMain's own members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Xunit;

namespace iTube.Tests
{
    /// <summary>
    /// Each test runs against its own FormMain and reaches its private members by name, because
    /// xUnit builds a new instance of the class for every test case.
    /// </summary>
    public class RuleTests : Fixture
    {
        /// <summary>
        /// Because the instance is per test, state that a test sets on the form, such as fc2mem or
        /// isWebM, cannot carry over into another test case.
        /// </summary>
        private readonly FormMain form = new FormMain();

        public override void Dispose()
        {
            // The form is disposed before the fixture's own teardown runs.
            form.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Forwards to Ref.Call with the form as the target. When a caller passes an object[]
        /// directly, params hands over that same array, so any values the call writes back into it
        /// can be read by the caller afterwards.
        /// </summary>
        private object Call(string name, params object[] args)
        {
            return Ref.Call(form, name, args);
        }

        // Each menu leaf: its Tag, and what MakeID2Usage, MakeID2Quality, MakeID2Asspect and
        // MakeID2ConvertType make of it (dialog -1: no save dialog; else the dialog's FilterIndex).
        [Theory]
        [InlineData("ForIPodHighQualitySizeNomalToolStripMenuItem", "20", 0, 1, 0, -1, 0)]
        [InlineData("ForIPodHighQualitySizeWideToolStripMenuItem", "21", 0, 1, 1, -1, 0)]
        [InlineData("ForIPodStandardSizeNomalToolStripMenuItem", "10", 0, 0, 0, -1, 0)]
        [InlineData("ForIPodStandardSizeWideToolStripMenuItem", "11", 0, 0, 1, -1, 0)]
        [InlineData("ForIPhoneHighQualitySizeNomalToolStripMenuItem", "40", 1, 1, 0, -1, 0)]
        [InlineData("ForIPhoneHighQualitySizeWideToolStripMenuItem", "41", 1, 1, 1, -1, 0)]
        [InlineData("ForIPhoneStandardSizeNomalToolStripMenuItem", "30", 1, 0, 0, -1, 0)]
        [InlineData("ForIPhoneStandardSizeWideToolStripMenuItem", "31", 1, 0, 1, -1, 0)]
        [InlineData("ForIPhoneNoConvertToolStripMenuItem", "120", 1, 1, 0, -1, 5)]
        [InlineData("ForIPadHighQualitySizeNomalToolStripMenuItem", "90", 3, 1, 0, -1, 0)]
        [InlineData("ForIPadHighQualitySizeWideToolStripMenuItem", "91", 3, 1, 1, -1, 0)]
        [InlineData("ForIPadStandardSizeNomalToolStripMenuItem", "100", 3, 0, 0, -1, 0)]
        [InlineData("ForIPadStandardSizeWideToolStripMenuItem", "101", 3, 0, 1, -1, 0)]
        [InlineData("ForIPadNoConvertToolStripMenuItem", "140", 3, 1, 0, -1, 5)]
        [InlineData("ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem", "160", 4, 1, 0, -1, 6)]
        [InlineData("ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem", "161", 4, 1, 1, -1, 6)]
        [InlineData("ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem", "150", 4, 0, 0, -1, 6)]
        [InlineData("ForAndroidSmartphoneStandardSizeWideToolStripMenuItem", "151", 4, 0, 1, -1, 6)]
        [InlineData("ForAndroidSmartphoneNoConvertToolStripMenuItem", "170", 4, 0, 0, -1, 8)]
        [InlineData("ForAndroidTabletHighQualitySizeNomalToolStripMenuItem", "190", 5, 1, 0, -1, 6)]
        [InlineData("ForAndroidTabletHighQualitySizeWideToolStripMenuItem", "191", 5, 1, 1, -1, 6)]
        [InlineData("ForAndroidTabletStandardSizeNomalToolStripMenuItem", "180", 5, 0, 0, -1, 6)]
        [InlineData("ForAndroidTabletStandardSizeWideToolStripMenuItem", "181", 5, 0, 1, -1, 6)]
        [InlineData("ForAndroidTabletNoConvertToolStripMenuItem", "200", 5, 0, 0, -1, 8)]
        [InlineData("ForPspHighQualitySizeNomalToolStripMenuItem", "220", 6, 1, 0, -1, 7)]
        [InlineData("ForPspHighQualitySizeWideToolStripMenuItem", "221", 6, 1, 1, -1, 7)]
        [InlineData("ForPspStandardSizeNomalToolStripMenuItem", "210", 6, 0, 0, -1, 7)]
        [InlineData("ForPspStandardSizeWideToolStripMenuItem", "211", 6, 0, 1, -1, 7)]
        [InlineData("ForWalkmanHighQualitySizeNomalToolStripMenuItem", "270", 8, 1, 0, -1, 9)]
        [InlineData("ForWalkmanHighQualitySizeWideToolStripMenuItem", "271", 8, 1, 1, -1, 9)]
        [InlineData("ForWalkmanStandardSizeNomalToolStripMenuItem", "280", 8, 0, 0, -1, 9)]
        [InlineData("ForWalkmanStandardSizeWideToolStripMenuItem", "281", 8, 0, 1, -1, 9)]
        [InlineData("ToiTunesHighQualityToolStripMenuItem", "71", 0, 1, 1, -1, 10)]
        [InlineData("ToiTunesStandardQualityToolStripMenuItem", "70", 0, 0, 0, -1, 10)]
        [InlineData("ToAndroidHighQualityToolStripMenuItem", "251", 0, 1, 1, -1, 12)]
        [InlineData("ToAndroidStandardQualityToolStripMenuItem", "250", 0, 0, 0, -1, 12)]
        [InlineData("ToPspHighQualityToolStripMenuItem", "261", 0, 1, 1, -1, 13)]
        [InlineData("ToPspStandardQualityToolStripMenuItem", "260", 0, 0, 0, -1, 13)]
        [InlineData("ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem", "20", 0, 1, 0, 1, 1)]
        [InlineData("ToFileSizeiPodHighQualitySizeWideToolStripMenuItem", "21", 0, 1, 1, 2, 2)]
        [InlineData("ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem", "10", 0, 0, 0, 3, 3)]
        [InlineData("ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem", "11", 0, 0, 1, 1, 1)]
        [InlineData("ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem", "40", 1, 1, 0, 1, 1)]
        [InlineData("ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem", "41", 1, 1, 1, 1, 1)]
        [InlineData("ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem", "30", 1, 0, 0, 1, 1)]
        [InlineData("ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem", "31", 1, 0, 1, 1, 1)]
        [InlineData("ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem", "90", 3, 1, 0, 1, 1)]
        [InlineData("ToFileSizeiPadHighQualitySizeWideToolStripMenuItem", "91", 3, 1, 1, 1, 1)]
        [InlineData("ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem", "100", 3, 0, 0, 1, 1)]
        [InlineData("ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem", "101", 3, 0, 1, 1, 1)]
        [InlineData("ToFileSizePspHighQualitySizeStandardToolStripMenuItem", "220", 6, 1, 0, 1, 1)]
        [InlineData("ToFileSizePspHighQualitySizeWideToolStripMenuItem", "221", 6, 1, 1, 1, 1)]
        [InlineData("ToFileSizePspNomalQualitySizeStandardToolStripMenuItem", "210", 6, 0, 0, 1, 1)]
        [InlineData("ToFileSizePspNomalQualitySizeWideToolStripMenuItem", "211", 6, 0, 1, 1, 1)]
        [InlineData("ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem", "240", 7, 1, 0, 1, 1)]
        [InlineData("ToFileSizeVitaHighQualitySizeWideToolStripMenuItem", "241", 7, 1, 1, 1, 1)]
        [InlineData("ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem", "230", 7, 0, 0, 1, 1)]
        [InlineData("ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem", "231", 7, 0, 1, 1, 1)]
        [InlineData("ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem", "270", 8, 1, 0, 1, 1)]
        [InlineData("ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem", "271", 8, 1, 1, 1, 1)]
        [InlineData("ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem", "280", 8, 0, 0, 1, 1)]
        [InlineData("ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem", "281", 8, 0, 1, 1, 1)]
        [InlineData("ToFileNoChangeHighQualityToolStripMenuItem", "60", 2, 1, 0, 4, 4)]
        [InlineData("ToFileNoChangeStandardQualityToolStripMenuItem", "50", 2, 0, 0, 14, 14)]
        [InlineData("ToFileHighQualityToolStripMenuItem", "81", 0, 1, 1, 1, 11)]
        [InlineData("ToFileStandardQualityToolStripMenuItem", "80", 0, 0, 0, 1, 11)]
        public void MenuTagsGiveUsageQualityAspectAndConversion(string item, string tag, int usage, int quality, int aspect, int dialog, int convert)
        {
            // The Tag check pins the menu wiring as well as the mapping, so the table fails if a
            // leaf is given a different tag string.
            Assert.Equal(tag, Ref.Field<ToolStripMenuItem>(form, item).Tag);
            // Only MakeID2ConvertType takes the dialog index, and for some tags the result follows
            // it. Tag "20" gives convert 0 with no dialog (-1) but 1 when FilterIndex is 1, and
            // tag "50" with FilterIndex 14 gives 14. The ints are boxed into object arrays, and
            // xUnit compares the arrays element by element.
            Assert.Equal(new object[] { usage, quality, aspect, convert },
                new[] { Call("MakeID2Usage", tag), Call("MakeID2Quality", tag), Call("MakeID2Asspect", tag), Call("MakeID2ConvertType", tag, dialog) });
        }

        // btnGetMovie_Click enables the high-quality leaves only for YouTube (and FC2 paid members).
        [Theory]
        [InlineData("https://www.youtube.com/watch?v=sm1001", true)]
        [InlineData("http://video.google.com/videoplay?docid=sm1001", false)]
        [InlineData("http://video.fc2.com/content/sm1001", false)]
        public void HighQualityItemsAreOfferedForYouTube(string url, bool offered)
        {
            // fc2mem is set before the click because, per the comment above, FC2's offer depends
            // on membership. That keeps the FC2 row independent of whatever the form held before.
            Ref.Set(form, "fc2mem", "");
            Ref.Field<TextBox>(form, "txtURL").Text = url;
            // The click handler is called directly, with the form as sender, instead of going
            // through a real button click.
            Call("btnGetMovie_Click", form, EventArgs.Empty);
            // The menu is closed so that no popup stays open once the handler has run. The
            // assertions read only the items' Enabled flags.
            Ref.Field<ContextMenuStrip>(form, "contextMenuStripMovieGet").Close();
            // These three leaves come from different groups (device, unchanged file and PSP), so
            // one test covers the high-quality flag across the menu.
            foreach (string item in new[] { "ForIPodHighQualitySizeNomalToolStripMenuItem", "ToFileNoChangeHighQualityToolStripMenuItem", "ForPspHighQualitySizeNomalToolStripMenuItem" })
            {
                Assert.Equal(offered, Ref.Field<ToolStripMenuItem>(form, item).Enabled);
            }
        }

        private static string Format(int itag, string mime, string label)
        {
            return "{\"itag\":" + itag + ",\"url\":\"https://r1.example.com/videoplayback?itag=" + itag + "\\u0026id=v\\u0026clen=10\",\"mimeType\":\"" + mime + "\""
                + (label == null ? "" : ",\"qualityLabel\":\"" + label + "\"") + "}";
        }

        // Formats: 18 (360p MP4 with sound), 136 (720p MP4), 140 (MP4 audio), 248 (1080p WebM), 244 (480p WebM), 250 (WebM audio).
        [Theory]
        [InlineData(1, false, 136, 140, false)]
        [InlineData(1, true, 248, 250, true)]
        [InlineData(0, false, 18, 140, false)]
        [InlineData(0, true, 244, 250, true)]
        public void YouTubeFormatFollowsQualityAndWebM(int quality, bool webm, int video, int audio, bool isWebM)
        {
            // Format 18 is the only entry under "formats"; all the others are adaptive. The text
            // ends with "};</script" so that the config object has a closing boundary after it.
            string config = "ytplayer.config = {\"streamingData\":{\"formats\":[" + Format(18, "video/mp4", "360p") + "],\"adaptiveFormats\":["
                + string.Join(",", Format(136, "video/mp4", "720p"), Format(140, "audio/mp4", null), Format(248, "video/webm", "1080p"),
                    Format(244, "video/webm", "480p"), Format(250, "audio/webm", null)) + "]}};</script";
            // The fifth slot gets the negation of webm. For example, quality 1 with webm false
            // passes true there and must yield 136 plus 140, while quality 0 with webm true passes
            // false there and must pick 244 (480p WebM), not 248 (1080p WebM).
            var args = new object[] { "", config, quality, 0, !webm, "", "" };
            // The same args array is handed over, so the chosen video and audio URLs come back in
            // slots 5 and 6.
            Call("getYoutubeDownloadURL", args);
            Assert.Equal(new[] { "https://r1.example.com/videoplayback?itag=" + video + "&id=v&clen=10", "https://r1.example.com/videoplayback?itag=" + audio + "&id=v&clen=10" },
                new[] { (string)args[5], (string)args[6] });
            // The form also records the chosen container in isWebM, and that flag must agree with
            // the pair of URLs it picked.
            Assert.Equal(isWebM, Ref.Field<bool>(form, "isWebM"));
        }

        /// <summary>
        /// deleteDupulicateArg keeps the first occurrence of each repeated argument. It also
        /// removes the size, type and xtags arguments wherever they appear; in the second row they
        /// sit between itag and id.
        /// </summary>
        [Theory]
        [InlineData("https://h/videoplayback?itag=18&id=v&itag=18&id=v", "https://h/videoplayback?itag=18&id=v")]
        [InlineData("https://h/videoplayback?itag=18&size=640x360&type=video&xtags=a&id=v", "https://h/videoplayback?itag=18&id=v")]
        public void DuplicateAndSizeTypeXtagsArgumentsAreDropped(string url, string expected)
        {
            Assert.Equal(expected, Call("deleteDupulicateArg", url));
        }

        /// <summary>
        /// fixYtPlayerContent percent-encodes the commas and slashes in these list values (','
        /// becomes %2C and '/' becomes %2F). In the third row the later a=133,134 is escaped too,
        /// so the replacement is not limited to the first occurrence.
        /// </summary>
        [Theory]
        [InlineData("u?sparams=ip,id&x", "u?sparams=ip%2Cid&x")]
        [InlineData("u?mime=video/mp4&mn=a-1,b-2&x", "u?mime=video%2Fmp4&mn=a-1%2Cb-2&x")]
        [InlineData("u?aitags=133,134&x a=133,134", "u?aitags=133%2C134&x a=133%2C134")]
        public void PlayerListsAreEscapedEverywhere(string player, string expected)
        {
            Assert.Equal(expected, Call("fixYtPlayerContent", player));
        }

        /// <summary>
        /// The URL's site decides where the title is read from and which suffix is cut off. HTML
        /// entities are then decoded, and characters not allowed in file names become full-width
        /// forms: ':' becomes '：', '?' becomes '？' and '"' becomes '”'. A plain '&amp;' and an
        /// apostrophe stay as they are. For the ustream row the title comes from the h1
        /// data-editorial-title attribute, and the FC2 row also loses its space.
        /// </summary>
        [Theory]
        [InlineData("https://www.youtube.com/watch?v=x", "<title>a: b/c &quot;d&quot; &amp; e? - YouTube</title>", "a： b／c ”d” & e？")]
        [InlineData("https://www.nicovideo.jp/watch/x", "<title>雪国*温泉 - ニコニコ動画</title>", "雪国＊温泉")]
        [InlineData("https://www.dailymotion.com/video/x", "<title>Tom &amp; Jerry&#39;s - Video Dailymotion</title>", "Tom & Jerry's")]
        [InlineData("http://www.ustream.tv/recorded/x", "<h1 data-editorial-title=\"Live, now|\">", "Live， now｜")]
        [InlineData("http://video.fc2.com/content/x", "<title>My Movie&lt;1&gt; - FC2動画</title>", "MyMovie＜1＞")]
        public void TitlesAreTakenPerSiteAndCleaned(string url, string html, string title)
        {
            // Every page is padded to at least 15,000 characters, so each row also covers input
            // much longer than the title markup.
            Assert.Equal(title, Call("getMovTitleFromHtml", html + new string(' ', 15000), url));
        }

        [Theory]
        [InlineData(0, "song")]
        [InlineData(1, "song(1)")]
        [InlineData(2, "song(2)")]
        public void DeviceFileNamesAreNumberedUntilFree(int taken, string expected)
        {
            // In these names the extension is upper case, .MP4.
            string[] names = { "song.MP4", "song(1).MP4" };
            foreach (string name in names.Take(taken))
            {
                // The first taken names are created empty in the fixture's temporary folder. For
                // example, taken 2 creates both song.MP4 and song(1).MP4.
                File.WriteAllText(Path.Combine(Tmp, name), "");
            }
            // makeFileName returns the path without an extension. It returns the base name when
            // that name is free and otherwise appends (1), (2) and so on; with two names taken it
            // returns song(2).
            Assert.Equal(Path.Combine(Tmp, expected), Call("makeFileName", Path.Combine(Tmp, "song")));
        }

        [Theory]
        [InlineData("plain", "plain")]
        [InlineData("a\"b", "\"a\"\"b\"")]
        [InlineData("a,b", "\"a,b\"")]
        [InlineData("a\nb", "\"a\nb\"")]
        public void LogCellsAreQuotedWhenTheyHoldAQuoteACommaOrALineBreak(string cell, string expected)
        {
            // A cell that holds a quote, a comma or a line break is wrapped in quotes, and any
            // inner quotes are doubled, so a"b becomes "a""b". Any other cell passes through
            // unchanged.
            Assert.Equal(expected, Call("MakeCell", cell));
        }

        [Fact]
        public void CookiesLongerThanTheFirstBufferAreAllRead()
        {
            // The 3000-character value is longer than the first buffer, so the cookie string can
            // only come back whole if the reading loop grows or repeats.
            string value = new string('x', 3000);
            Directory.CreateDirectory(Path.Combine(Home, ".wininet"));
            // The line follows a tab-separated layout of domain, path, name and value. The domain
            // starts with a dot so that it matches the video.fc2.com host.
            File.WriteAllText(Path.Combine(Home, ".wininet", "cookies.txt"), ".fc2.com\t/\tfcu\t" + value + "\n");
            // GetCookies joins name and value as name=value for the host that matches.
            Assert.Equal("fcu=" + value, FormMain.GetCookies("http://video.fc2.com/"));
        }

        [Theory]
        [InlineData("a/b", "a-b")]
        [InlineData("a\0b", "a-b")]
        [InlineData("春 : ok", "春 : ok")]
        public void FileNamesLoseInvalidCharacters(string name, string expected)
        {
            // Both '/' and NUL become '-'. The third row pins that this input, with its spaces,
            // non-ASCII text and ':', passes through unchanged.
            Assert.Equal(expected, FormMain.ValidFileName(name));
        }

        [Theory]
        [InlineData("user@example.com", Key, "oLcRXg5m3WNVzc6sYl/ucibHei/RCjAN")]
        [InlineData("ニコパス", "k", "3lcHliR7jC4/Z9QGCbiChQ==")]
        [InlineData("", "a much longer key than DES takes", "vdLjuOVhlsc=")]
        public void SecretsAreDesEncryptedAndDecrypted(string plain, string key, string encrypted)
        {
            // The Base64 text is also pinned, so any change to the key handling, the padding or
            // the text encoding breaks the stored secrets, not only the round trip. The empty row
            // yields 12 Base64 characters, which is one 8-byte block, so even empty input encrypts
            // to a full block.
            string cipher = FormMain.EncryptString(plain, key);
            Assert.Equal(encrypted, cipher);
            // Decrypting with the same key must give back the exact plain text. The third row
            // shows that a key longer than DES uses is still accepted both ways.
            Assert.Equal(plain, FormMain.DecryptString(cipher, key));
        }

        [Theory]
        [InlineData(ListViewItemComparer.ComparerMode.String, "b", "a10", 1)]
        [InlineData(ListViewItemComparer.ComparerMode.Integer, "10", "9", 1)]
        [InlineData(ListViewItemComparer.ComparerMode.DateTime, "2020-1-2", "2020-01-10", -1)]
        public void LogRowsCompareByTheColumnsMode(ListViewItemComparer.ComparerMode mode, string x, string y, int sign)
        {
            // Each column has its own mode, and only column 1 is set to the mode under test.
            var comparer = new ListViewItemComparer { ColumnModes = new[] { ListViewItemComparer.ComparerMode.String, mode } };
            // Column 0 is the default, so switching to column 1 sorts in ascending order.
            comparer.Column = 1;
            // Only the sign is checked, because Compare may return any magnitude. The numeric rows
            // show why modes matter: as strings "10" sorts before "9" and "2020-1-2" after
            // "2020-01-10", but by the Integer and DateTime modes the results are 10 > 9 and 2
            // January before 10 January.
            Assert.Equal(sign, Math.Sign(comparer.Compare(new ListViewItem(new[] { "", x }), new ListViewItem(new[] { "", y }))));
        }

        [Fact]
        public void TheSameColumnAgainFlipsTheOrder()
        {
            var comparer = new ListViewItemComparer();
            ListViewItem a = new ListViewItem("a"), b = new ListViewItem("b");
            // A fresh comparer sorts column 0 in ascending order.
            Assert.True(comparer.Compare(a, b) < 0);
            // Setting the column that is already current reverses the order instead of resetting
            // it.
            comparer.Column = 0;
            Assert.Equal(SortOrder.Descending, comparer.Order);
            Assert.True(comparer.Compare(a, b) > 0);
            // Setting it a second time restores ascending order.
            comparer.Column = 0;
            Assert.True(comparer.Compare(a, b) < 0);
            // With Order set to None, Compare reports every pair as equal, so the list keeps its
            // current order.
            comparer.Order = SortOrder.None;
            Assert.Equal(0, comparer.Compare(a, b));
        }

        /// <summary>
        /// One CookieContainer is shared across calls, so the session cookie from the login POST
        /// reaches the later page request. Because GetResponse throws a WebException on a
        /// non-success status, a failed request fails the test.
        /// </summary>
        private static string Fetch(string url, CookieContainer cookies, string post = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            if (post != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The form body is sent as ASCII bytes, so the caller must URL-encode it first;
                // the '@' in the login body is already written as %40.
                byte[] data = Encoding.ASCII.GetBytes(post);
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        [Theory]
        [InlineData("sm1001", "hls", "/hlsvod/")]
        [InlineData("so1002", "http", ".mp4?")]
        public void NiconicoSessionRequestIsJsonTheDmcServerAccepts(string id, string protocol, string content)
        {
            var cookies = new CookieContainer();
            // The login must come first, because the watch page is fetched with the cookies it
            // sets.
            Fetch("https://secure.nicovideo.jp/secure/login.php", cookies, "site=niconico&mail=user%40example.com&password=nicopass");
            // ConvertNicoHtml2Json turns the watch page into the session request body, and that
            // body is used exactly as returned.
            string payload = (string)Call("ConvertNicoHtml2Json", Fetch("https://www.nicovideo.jp/watch/" + id, cookies));

            var json = new JavaScriptSerializer();
            var session = (Dictionary<string, object>)((Dictionary<string, object>)json.DeserializeObject(payload))["session"];
            // The protocol chosen for each video is pinned: sm1001 must ask for hls and so1002 for
            // http.
            Assert.Equal(protocol, ((Dictionary<string, object>)session["protocol"])["name"]);
            var request = (HttpWebRequest)WebRequest.Create("https://api.dmc.nico/api/sessions?_format=json");
            request.Method = "POST";
            request.ContentType = "application/json";
            // The payload is posted verbatim, so the session API judges exactly the JSON the form
            // would send.
            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(payload);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // A 201 Created status shows that the session was accepted. The body must then
                // hold the expected content URL marker, /hlsvod/ for hls or .mp4? for http.
                Assert.Equal(HttpStatusCode.Created, response.StatusCode);
                Assert.Contains(content, reader.ReadToEnd());
            }
        }

        [Fact]
        public void AFailedDownloadGoesOnToTheNextItem()
        {
            // The settings are written before the Window is created, so it starts with them in
            // place.
            WriteSettings();
            using (var w = new Window())
            {
                string path = Path.Combine(Tmp, "movie.mp4");
                // The first item points at a video id the service does not have, so its job has to
                // fail.
                w.Call("AddList", "https://www.youtube.com/watch?v=nosuch", 0, 4, Path.Combine(Tmp, "none.mp4"), 2, 0, 0);
                w.Call("AddList", "https://www.youtube.com/watch?v=so1002", 0, 4, path, 2, 0, 0);
                // Both items are queued before the run starts.
                w.Start();
                w.WaitQueue();
                // The second item's file must exist once the queue has been waited on, which shows
                // that the failed first item did not stop the queue. It is saved with a .flv
                // extension, not the .mp4 in the path that was given.
                Assert.True(File.Exists(Path.Combine(Tmp, "movie.flv")));
                Assert.False(File.Exists(Path.Combine(Tmp, "none.flv")));
                // The failed item leaves no file, and the log holds exactly one row.
                Assert.Single(w.Log.Items);
            }
        }
    }
}
