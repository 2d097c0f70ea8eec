// FormMain: the YouTube downloader (title, signature, stream URLs) and the Dailymotion, USTREAM and FC2 downloaders.
namespace iTube
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Net.Cache;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;

    public partial class FormMain : System.Windows.Forms.Form
    {
        private string getYoutubeFLVRequest(string pageURL, int movQuality, int retryCount, int rank, bool isMP4Only)
        {
            // The count is lowered before it is checked, so a caller passing 3 gets at most three
            // attempts: 3→2, 2→1, 1→0 run, and 0→-1 throws. Each failed stream request below
            // recurses with the already lowered count.
            retryCount--;
            if (retryCount < 0)
            {
                throw new Exception("Download failed");
            }
            HttpWebRequest request;
            HttpWebResponse response;
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("GettingLink"); });
            // The page is fetched again on every attempt, so a retry also picks up fresh stream
            // URLs and signatures rather than reusing the ones that failed.
            request = (HttpWebRequest)WebRequest.Create("https://youtube.com" + pageURL);
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            StreamReader loResponseStream = new StreamReader(response.GetResponseStream());
            string sPage = loResponseStream.ReadToEnd();
            string vTitle = this.getMovTitleFromHtml(sPage, "https://youtube.com" + pageURL);

            //movie time
            Match match = Regex.Match(sPage, "\"length_seconds\"\\s*?:\\s*?\"([0-9]+)\"", RegexOptions.Compiled);
            string movie_time;
            try
            {
                movie_time = match.Groups[1].ToString();
                movie_time = movie_time.Trim();
                mv_time = int.Parse(movie_time);
            }
            catch (Exception)
            {
                mv_time = 0;
            }

            match = Regex.Match(sPage, "ytplayer\\.config(.+?)>", RegexOptions.Compiled);
            string result = match.Groups[0].ToString();
            string audioUrl = "";
            string url = "";
            this.getYoutubeDownloadURL(sPage, result, movQuality, rank, isMP4Only, ref url, ref audioUrl);
            // This flag is true when the chosen itag is not one of the combined audio+video
            // formats. In that case a second stream (audioUrl) is downloaded and both files are
            // merged. When it is false, the loop stops after the first file.
            bool separateAudio = !this.isContainAudio(url);
            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception)
            {
                return this.getYoutubeFLVRequest(pageURL, movQuality, retryCount, rank, isMP4Only);
            }

            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloading"); });
            string path = "";
            string path2 = "";
            for (int streamIndex = 0; streamIndex < 2; streamIndex++)
            {
                if (streamIndex > 0)
                {
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Value = 0; });
                    try
                    {
                        request = (HttpWebRequest)WebRequest.Create(audioUrl);
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (Exception)
                    {
                        return this.getYoutubeFLVRequest(pageURL, movQuality, retryCount, rank, isMP4Only);
                    }
                    Stream responseStream = response.GetResponseStream();
                    // GetTempFileName creates an empty file, so it is moved rather than
                    // reused. The .mp4 extension lets the external merger recognise the
                    // container from the name.
                    path2 = Path.GetTempFileName();
                    File.Move(path2, path2 + ".mp4");
                    path2 += ".mp4";
                    Stream outputStream = File.OpenWrite(path2);

                    // Progress is counted in thousands of bytes. For example, a 5,000,000 byte
                    // stream gives a Maximum of 5000, and each full 8192 byte read adds 8. A
                    // ContentLength of -1 (unknown length) truncates to 0, and the bar stays at
                    // its Maximum.
                    int contentKb = (int)(response.ContentLength / 1000L);
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Maximum = contentKb; });
                    byte[] buffer = new byte[8192];
                    while (true)
                    {
                        // The loop also stops as soon as continued becomes false, which leaves a
                        // partly written file.
                        if (!this.continued)
                        {
                            break;
                        }

                        int count = responseStream.Read(buffer, 0, buffer.Length);
                        // Integer division drops the remainder, so reads shorter than 1000
                        // bytes add nothing and the bar usually ends a little short of
                        // Maximum.
                        int readKb = count / 1000;
                        this.Invoke((MethodInvoker)delegate { this.progressBar.Value = Math.Min(this.progressBar.Maximum, this.progressBar.Value + readKb); });
                        if (count <= 0)
                        {
                            break;
                        }
                        outputStream.Write(buffer, 0, count);
                    }
                    outputStream.Close();
                    responseStream.Close();
                }
                else
                {
                    Stream responseStream = response.GetResponseStream();
                    path = Path.GetTempFileName();

                    File.Move(path, path + ".mp4");
                    path += ".mp4";

                    Stream outputStream = File.OpenWrite(path);

                    int contentKb = (int)(response.ContentLength / 1000L);
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Maximum = contentKb; });
                    byte[] buffer = new byte[8192];
                    while (true)
                    {
                        if (!this.continued)
                        {
                            break;
                        }
                        int count;
                        count = responseStream.Read(buffer, 0, buffer.Length);
                        int readKb = count / 1000;
                        this.Invoke((MethodInvoker)delegate { this.progressBar.Value = Math.Min(this.progressBar.Maximum, this.progressBar.Value + readKb); });
                        if (count <= 0)
                        {
                            break;
                        }
                        outputStream.Write(buffer, 0, count);
                    }
                    outputStream.Close();
                    responseStream.Close();
                }

                if (!separateAudio)
                {
                    this.FLVPath = path;
                    break;
                }
            }

            if (separateAudio)
            {
                // The merge needs a fresh output name whose extension matches the container,
                // .webm or .mp4. The extensionless temp path is kept in tempPath2 so the
                // result can be moved back to it once the inputs are gone.
                this.FLVPath = Path.GetTempFileName();

                string tempPath2 = this.FLVPath;
                if (isWebM)
                {
                    File.Move(this.FLVPath, this.FLVPath + ".webm");
                    this.FLVPath += ".webm";
                }
                else
                {
                    File.Move(this.FLVPath, this.FLVPath + ".mp4");
                    this.FLVPath += ".mp4";
                }

                this.Invoke((MethodInvoker)delegate { this.progressBar.Value = 0; });
                // -c:v copy and -c:a copy remux the two streams without re-encoding, and -y
                // lets the tool overwrite the output file that already exists.
                this.process.StartInfo.Arguments = " -y -i \"" + path + "\" -i \"" + path2 + "\" -c:v copy -c:a copy \"" + this.FLVPath + "\"";
                this.process.Start();
                // The temporary inputs are deleted only after readStdOut returns, so that call
                // has to block until the merge has finished with both files.
                readStdOut();

                File.Delete(path);
                File.Delete(path2);
                // After this move FLVPath again names the plain temp file created at the start
                // of this block. The move is allowed because the earlier move freed that name.
                File.Move(this.FLVPath, tempPath2);
                this.FLVPath = tempPath2;
            }
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloaded"); });
            return vTitle;
        }

        private string getMovTitleFromHtml(string pageHtml, string pageURL)
        {
            string result = pageHtml;
            result = result.Replace("\n", "");
            result = result.Replace("\t", "");
            string text = "";
            Match match;
            if (Regex.IsMatch(pageURL, "https?://(www\\.){0,1}youtube.com", RegexOptions.Compiled) || Regex.IsMatch(pageURL, "https?://(jp\\.){0,1}youtube.com", RegexOptions.Compiled))
            {
                // Group 2 is the title text between the opening tag and the " - YouTube" suffix.
                match = Regex.Match(result, "<title>( *)(.*)( *)\\-( *)YouTube( *)</title>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                text = match.Groups[2].ToString();
            }
            else if (Regex.IsMatch(pageURL, "https?://www.nicovideo.jp", RegexOptions.Compiled))
            {
                result = result.Substring(0, 15000);
                match = Regex.Match(result, "<title>(.*)-(.*)</title>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                text = match.Groups[1].ToString().Trim();
            }
            else if (Regex.IsMatch(pageURL, "https?://(www\\.){0,1}dailymotion.com", RegexOptions.Compiled))
            {
                match = Regex.Match(result, "<title>(.+?)</title>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                text = match.Groups[1].Value.Trim();
                text = text.Replace("&amp;", "&");
                text = text.Replace("&#39;", "'");
                text = text.Replace("&#039_", "'");
                text = text.Replace(" - Video Dailymotion", "");
            }
            else if (Regex.IsMatch(pageURL, "http://www.ustream.tv", RegexOptions.Compiled))
            {
                match = Regex.Match(result, "data-editorial-title=\"(.+?)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                text = match.Groups[1].Value.Trim();
            }
            else if (Regex.IsMatch(pageURL, "https?://(video\\.){0,1}fc2.com", RegexOptions.Compiled))
            {
                match = Regex.Match(result, "<title>(.+?)</title>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                text = match.Groups[1].Value.Trim();
                text = text.Replace(" ", "");
                text = text.Replace("-FC2動画", "");
                text = text.Replace("-エロ動画アダルト動画", "");
            }
            text = text.Trim();
            text = text.Replace("&#x202a;", "");
            text = text.Replace("&#x202c;", "");
            text = text.Replace("&rlm;", "");
            // The HTML entities are decoded before ':' and ';' are replaced. Otherwise "&amp;"
            // would become "&amp；" and no longer match.
            text = text.Replace('\\', '-');
            text = text.Replace('¥', '-');
            text = text.Replace("&quot;", "”");
            text = text.Replace("&amp;", "&");
            text = text.Replace("&lt;", "＜");
            text = text.Replace("&gt;", "＞");
            text = text.Replace("&nbsp;", " ");
            text = text.Replace("&copy;", "(c)");
            text = text.Replace("&#034;", "\"");
            text = text.Replace("&#038;", "&");
            text = text.Replace("&#039;", "'");
            text = text.Replace("&#060;", "＜");
            text = text.Replace("&#062;", "＞");
            text = text.Replace("&#160;", " ");
            text = text.Replace("&#169;", "(c)");
            // Characters not allowed in Windows file names are swapped for full-width lookalikes
            // so the title stays readable. For example, "a:b?" becomes "a：b？". The regex below
            // then replaces anything that is still left with '_'.
            text = text.Replace(":", "：");
            text = text.Replace("\\", "￥");
            text = text.Replace("/", "／");
            text = text.Replace(",", "，");
            text = text.Replace(";", "；");
            text = text.Replace("*", "＊");
            text = text.Replace("?", "？");
            text = text.Replace("<", "＜");
            text = text.Replace(">", "＞");
            text = text.Replace("|", "｜");
            text = text.Replace("!", "！");
            text = Regex.Replace(text, @"[\\/:,;*?""<>|]", "_");
            text = ValidFileName(text);
            return text;
        }

        private string addDecryptSignature(string url, string page, string ytPlayer)
        {
            // The player config is searched for the entry that holds this URL's itag. From it, s
            // is the scrambled signature and sp is the name of the query parameter that the
            // decoded signature is appended under.
            Match match = Regex.Match(url, "(itag=[0-9]+)");
            string itag = match.Groups[1].ToString();
            match = Regex.Match(ytPlayer, "(.*" + itag + ".*)");
            string result = match.Groups[0].ToString();
            match = Regex.Match(result, "[&,\\,]sp=([0-9a-zA-Z.=\\-_]+)");
            string sp = match.Groups[1].ToString();
            match = Regex.Match(result, "[&,\\,]s=([0-9a-zA-Z.=\\-_]+)");
            string s = match.Groups[1].ToString();
            // If there is no s value, or decoding returns an empty string, the URL is returned
            // unchanged.
            if (s != "")
            {
                string signature = this.decryptSignature(page, s);
                if (signature != "")
                {
                    url = Regex.Replace(url, "&s=[a-zA-Z0-9.]+", "");
                    url = url + "&" + sp + "=" + signature;
                }
            }
            return url;
        }

        private bool isContainAudio(string url)
        {
            return url.Contains("itag=" + CONTAIN_AUDIO_ITAG_720_MP4) || url.Contains("itag=" + CONTAIN_AUDIO_ITAG_480_FLV) || url.Contains("itag=" + CONTAIN_AUDIO_ITAG_360_FLV) || url.Contains("itag=" + CONTAIN_AUDIO_ITAG_360_MP4) || url.Contains("itag=" + CONTAIN_AUDIO_ITAG_240_FLV);
        }

        private string decryptSignature(string page, string s)
        {
            try
            {
                Match match = Regex.Match(page, "\"(.*?base.js)\"");
                string url = "https://www.youtube.com" + match.Groups[1].ToString().Replace("\\", "");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                string playerJs = reader.ReadToEnd();

                // The signature function is the two-character name assigned a function that starts
                // with a.split(""). The helper object it calls is found through the first "xx."
                // reference inside that function's body.
                match = Regex.Match(playerJs, "([a-zA-Z0-9][a-zA-Z0-9])=function\\(a\\){a=a\\.split\\(\"\"\\).*?};");
                string callExpression = match.Groups[1].ToString() + "(\"" + s + "\")";
                string decryptFunction = match.Groups[0].ToString();

                match = Regex.Match(decryptFunction, "([a-zA-Z0-9][a-zA-Z0-9])\\.");
                string helperName = match.Groups[1].ToString();


                // Newlines are removed so the lazy helper-object pattern can match across the
                // object's original line breaks.
                playerJs = playerJs.Replace("\n", "");
                match = Regex.Match(playerJs, "(var " + helperName + "={.*?}};)");
                string helperObject = match.Groups[1].ToString();

                string scriptTag = "<script type=\"text/javascript\">";
                scriptTag = scriptTag + decryptFunction;
                scriptTag = scriptTag + helperObject;
                scriptTag = scriptTag + "</script>";
                string documentText = "<html>";
                documentText = documentText + "<head>\n";
                documentText = documentText + scriptTag + "\n";
                documentText = documentText + "</head>\n";
                documentText = documentText + "<body>\n";
                documentText = documentText + "<script type=\"text/javascript\">\n";
                documentText = documentText + "<!--\n";
                // The markers let the completion handler pick the result out of the page's body
                // text, whatever surrounds it.
                documentText = documentText + "document.write(\"" + JS_RESULT_START + "\" + " + callExpression + " + \"" + JS_RESULT_FINISH + "\");\n";
                documentText = documentText + "-->\n";
                documentText = documentText + "</script>\n";
                documentText = documentText + "</body>\n";
                documentText = documentText + "</html>\n";
                // The DocumentCompleted handler only stores a result while jsResult is empty, so it
                // has to be cleared before each run.
                FormMain.jsResult = "";
                getJSResultDelegate method = new getJSResultDelegate(this.GetJSResult);
                IAsyncResult result = method.BeginInvoke(documentText, null, null);
                method.EndInvoke(result);
                // GetJSResult loads the page into the WebBrowser. The result arrives through
                // DocumentCompleted, which runs on the UI thread, so DoEvents keeps messages
                // pumping here. The wait gives up after 50 × 100 ms, about 5 seconds, and then
                // returns the empty string.
                for (int i = 0; (FormMain.jsResult == "" || FormMain.jsResult == null) && (i < 50); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception)
            {
                FormMain.jsResult = "";
            }
            return FormMain.jsResult;
        }

        private string fixYtPlayerContent(string ytPlayer)
        {
            ArrayList nonShapedParameters = new ArrayList();

            // Every comma list or path found for these parameters is percent-escaped everywhere it
            // appears in the text, not only inside the matching URL. For example, "a,b" becomes
            // "a%2Cb".
            MatchCollection matches = Regex.Matches(ytPlayer, "(\\?|&)sparams=([a-z,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)mm=([0-9,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)ms=([a-z,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)lsparams=([a-z,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)aitags=([0-9,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)mime=([a-z0-9/]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            matches = Regex.Matches(ytPlayer, "(\\?|&)mn=([a-z0-9-,]+)&");
            foreach (Match match in matches)
            {
                nonShapedParameters.Add(match.Groups[2].ToString());
            }

            string result = ytPlayer;
            for (int i = 0; i < nonShapedParameters.Count; i++)
            {
                result = result.Replace(nonShapedParameters[i].ToString(), Uri.EscapeDataString(nonShapedParameters[i].ToString()));
            }

            return result;
        }

        private string deleteDupulicateArg(string url)
        {
            string url0 = url;
            // The base URL is everything up to and including the first '?'. Arguments are kept in
            // first-seen order, and exact duplicates are dropped.
            Match match = Regex.Match(url0, "(https?://.*?\\?)");
            string baseUrl = match.Groups[1].ToString();
            url0 = url0.Replace(baseUrl, "");
            string[] urlArgs = url0.Split('&');
            ArrayList list = new ArrayList(urlArgs.Length);
            foreach (string _urlArg in urlArgs)
            {
                // These tests match substrings, so any argument that merely contains size=, type=
                // or xtags= inside a longer name is dropped as well.
                if (!list.Contains(_urlArg) &&
                        !(_urlArg.IndexOf("size=") >= 0) &&
                        !(_urlArg.IndexOf("type=") >= 0) &&
                        !(_urlArg.IndexOf("xtags=") >= 0))
                {
                    list.Add(_urlArg);
                }
            }
            string[] list2 = (string[])list.ToArray(typeof(string));
            return (baseUrl + string.Join("&", list2));
        }

        private void webBrowserJS_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (FormMain.jsResult == "")
            {
                string innerText = this.webBrowserJS.Document.Body.InnerText;
                // The character class must match the one used to read s in addDecryptSignature, or
                // a decoded signature would be cut short.
                string pattern = JS_RESULT_START + "([0-9a-zA-Z.=\\-_]+)" + JS_RESULT_FINISH;
                Match match = Regex.Match(innerText, pattern, RegexOptions.Compiled);
                FormMain.jsResult = match.Groups[1].ToString();
                // Clearing DocumentText triggers another load. The jsResult check above keeps that
                // second completion from overwriting the stored result.
                this.webBrowserJS.DocumentText = "";
            }
        }

        private static string YouTubeUrlDelete(string gurl)
        {
            return gurl;
        }

        private static bool HasString(string target, string word)
        {

            // IndexOf("") returns 0, so without this check an empty word would count as found in
            // every target.
            if(word == "")
            {
                return false;
            }

            if (target.IndexOf(word) >= 0)
            {
                return true;
            }

            return false;
        }

        private static string getCacheBustString(int intLn)
        {
            string BustString = "";
            // A new Random is seeded from the clock, so two calls made close together can return
            // the same string.
            System.Random r = new System.Random();

            for (int i = 0; i < intLn; i++)
            {
                // r.Next() % 26 gives 0..25. 0 is mapped to 26, so adding 64 yields 'A'..'Z'. For
                // example, 1 becomes 'A' and 0 becomes 'Z'.
                int intResult = r.Next() % 26;
                intResult = (intResult == 0) ? 26 : intResult;
                string strTmp = (Convert.ToChar(intResult + 64)).ToString();
                BustString = BustString + strTmp;
            }
            return BustString;
        }
        
        private string getDailymotionFLVRequest(string pageURL, int movQuality)
        {
            HttpWebRequest request;
            HttpWebResponse response;
            CookieContainer resCookie = new CookieContainer();
            StreamReader reader;
            string userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";
            // This sets TLS 1.2 process-wide, which affects every later request in the
            // application, not just this one.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            pageURL = pageURL.Replace("videoplay", "videohosted");
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("GettingLink"); });
            request = (HttpWebRequest)WebRequest.Create(pageURL);
            // Every request in this chain shares one cookie container, so cookies set by the
            // earlier script responses are sent with the metadata and manifest requests.
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            string getString = reader.ReadToEnd();

            //titleget
            Encoding sjis = Encoding.GetEncoding("shift_jis");
            // The page is URL-decoded as Shift_JIS before the title is read, so percent-encoded
            // Japanese text in the title comes out as characters.
            getString = System.Web.HttpUtility.UrlDecode(getString, sjis);
            Match match = Regex.Match(getString, "<title>(.+?)</title>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string vTitle = match.Groups[1].Value.Trim();
            vTitle = Regex.Replace(vTitle, @"[\\/:,;*?""<>|]", "_");
            vTitle = vTitle.Replace('\\', '-');
            vTitle = vTitle.Replace('¥', '-');
            vTitle = vTitle.Replace('/', '-');
            vTitle = vTitle.Replace('*', '-');
            vTitle = vTitle.Replace('?', '-');
            vTitle = vTitle.Replace("&quot;", "-");
            vTitle = vTitle.Replace('<', '-');
            vTitle = vTitle.Replace('>', '-');
            vTitle = vTitle.Replace('|', '-');
            vTitle = vTitle.Replace("&amp_", "&");
            vTitle = vTitle.Replace("&#39_", "'");
            // The combined phrase is removed after its two parts, so the third replacement
            // normally finds nothing to remove.
            vTitle = vTitle.Replace("デイリーモーション", "");
            vTitle = vTitle.Replace("動画", "");
            vTitle = vTitle.Replace("デイリーモーション動画", "");
            vTitle = vTitle.Replace("&amp;", "&");
            vTitle = vTitle.Replace("&#39;", "'");
            vTitle = vTitle.Replace("&#039_", "'");
            vTitle = vTitle.Replace(" - Video Dailymotion", "");
            vTitle = ValidFileName(vTitle);

            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloading"); });

            string authUrl = "";
            string jsPage = "";
            string srcPlayerConfig = GetRegexString(getString, "__PLAYER_CONFIG__(.*)").Replace("\\", "");
            authUrl =  GetRegexString(srcPlayerConfig, "\"ad_sync_script_url\":\"(.*?)\"");

            request = (HttpWebRequest)WebRequest.Create(authUrl);
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            jsPage = reader.ReadToEnd();

            authUrl = GetRegexString(jsPage, "src='(.*?)'");

            request = (HttpWebRequest)WebRequest.Create(authUrl);
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            jsPage = reader.ReadToEnd();

            string videoId = GetRegexString(pageURL, "https?://www.dailymotion.com/video/([0-9a-zA-Z]+)/?");


            authUrl = "https://www.dailymotion.com/player/metadata/video/#VIDEO_ID#?embedder=https%3A%2F%2Fwww.dailymotion.com%2Fvideo%2F#VIDEO_ID#&locale=ja&integration=inline&GK_PV5_NEON=1&section_type=player&section_template=t1&component_style=player_with_details";
            authUrl = authUrl.Replace("#VIDEO_ID#", videoId);

            request = (HttpWebRequest)WebRequest.Create(authUrl);
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            jsPage = reader.ReadToEnd();
            jsPage = jsPage.Replace("\\", "");
            authUrl = GetRegexString(jsPage, "(https?:\\/\\/www.dailymotion\\.com\\/cdn\\/manifest\\/video\\/[a-zA-Z0-9\\.\\?=_&-]+)\"");

            request = (HttpWebRequest)WebRequest.Create(authUrl);
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            jsPage = reader.ReadToEnd();

            ArrayList playlistUrls = new ArrayList();
            MatchCollection matches = Regex.Matches(jsPage, "(https://.*)");
            foreach (Match lineMatch in matches)
            {
                playlistUrls.Add(lineMatch.Value.Replace("\n", ""));
            }
            // The last https line of the manifest is the one used. An empty manifest makes this
            // index -1 and throws.
            authUrl = playlistUrls[playlistUrls.Count - 1].ToString();
            string baseUrl = GetRegexString(authUrl, "(https://.*\\.com)");

            request = (HttpWebRequest)WebRequest.Create(authUrl);
            request.CookieContainer = resCookie;
            request.UserAgent = userAgent;
            request.Method = "GET";
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            jsPage = reader.ReadToEnd();

            ArrayList segmentUrls = new ArrayList();
            // Each segment path is made absolute with the scheme and host of the chosen playlist,
            // then downloaded in playlist order into a single file.
            matches = Regex.Matches(jsPage, "(/.*.ts)");
            foreach (Match segmentMatch in matches)
            {
                segmentUrls.Add(baseUrl + segmentMatch.Value.Replace("\n", ""));
            }
            this.FLVPath = Path.GetTempFileName();
            Stream outputStream = File.OpenWrite(this.FLVPath);
            // Maximum is Count-1 because Value is set to the zero-based segment index after each
            // segment finishes.
            this.Invoke((MethodInvoker)delegate { this.progressBar.Maximum = segmentUrls.Count - 1; });
            for (int i = 0; i <segmentUrls.Count; i++)
            {
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(segmentUrls[i].ToString());
                    request.CookieContainer = resCookie;
                }
                catch (Exception)
                {
                    // If any segment fails, the download fails: the queue reports it and goes on.
                    throw;
                }
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (Exception)
                {
                    throw;
                }
                Stream responseStream = response.GetResponseStream();
                byte[] buffer = new byte[8192];
                while (true)
                {
                    if (!this.continued)
                    {
                        break;
                    }

                    int count;
                    count = responseStream.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        break;
                    }
                    outputStream.Write(buffer, 0, count);
                }
                responseStream.Close();
                this.Invoke((MethodInvoker)delegate { this.progressBar.Value = i; });
            }

            outputStream.Close();
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloaded"); });
            return vTitle;
        }
        

        private void downloadClient_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // WebClient reports progress as a percentage, so the bar is rescaled to 0..100 here.
            this.Invoke((MethodInvoker)delegate
            {
                this.progressBar.Maximum = 100;
                this.progressBar.Value = e.ProgressPercentage;
            });
        }

        private void downloadClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.Invoke((MethodInvoker)delegate { this.progressBar.Value = 0; });
            }
            
            // The flag is set whether the download finished or was cancelled. Checking e.Cancelled
            // is what tells the two apart.
            this.DownloadCmpFlg = true;
        }

        private string getUstreamFLVRequest(string pageURL)
        {
            pageURL = pageURL.Replace("videoplay", "videohosted");
            pageURL = pageURL.Replace("new", "");
            pageURL = pageURL.Replace("#", "");
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("GettingLink"); });
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pageURL);
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
            request.Method = "GET";
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string getString = reader.ReadToEnd();
            string vTitle = "";
            try
            {
                Match match = Regex.Match(getString, "vid=(.+?)&", RegexOptions.Compiled);
                string videoId = match.Groups[1].ToString();
                // The video id is taken from the first source that yields one: the vid= argument,
                // then contentId in the page script, then the "recorded..." part of the page URL.
                // The replacements below strip the leftover path pieces from that last form.
                if (videoId == "")
                {
                    match = Regex.Match(getString, "ustream.vars.contentId=(.+?);", RegexOptions.Compiled);
                    videoId = match.Groups[1].ToString();
                    if (videoId == "")
                    {
                        match = Regex.Match(pageURL, "recorded.*", RegexOptions.Compiled);
                        videoId = match.Groups[0].ToString();
                    }
                }
                videoId = videoId.Replace("recorded", "");
                videoId = videoId.Replace(" ", "");
                videoId = videoId.Replace("/", "");
                match = Regex.Match(getString, "og:title(.+?)/>", RegexOptions.Compiled);
                vTitle = match.Groups[1].Value.Replace(':', '-');
                vTitle = vTitle.Replace(" content=", "");

                vTitle = Regex.Replace(vTitle, @"[\\/:,;*?""<>|]", "_");
                vTitle = vTitle.Replace('\\', '-');
                vTitle = vTitle.Replace('¥', '-');
                vTitle = vTitle.Replace('/', '-');
                vTitle = vTitle.Replace('*', '-');
                vTitle = vTitle.Replace('?', '-');
                vTitle = vTitle.Replace("&quot;", "-");
                vTitle = vTitle.Replace('<', '-');
                vTitle = vTitle.Replace('>', '-');
                vTitle = vTitle.Replace('|', '-');
                vTitle = vTitle.Replace("&amp_", "&");
                vTitle = vTitle.Replace("&#39_", "'");
                vTitle = ValidFileName(vTitle);
                match = Regex.Match(getString, "video/picture/(.+?),", RegexOptions.Compiled);
                string id = match.Groups[1].ToString();
                id = id.Replace(@"\", "");

                string result = "";
                this.streamOpened = false;

                request = (HttpWebRequest)WebRequest.Create("https://api.ustream.tv/videos/" + videoId + ".json");
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string apiResponse = reader.ReadToEnd();
                match = Regex.Match(apiResponse, "&e=(.+?)&", RegexOptions.Compiled);
                string expiresArg = "&e=" + match.Groups[1].ToString();
 
                match = Regex.Match(apiResponse, "&h=(.+?)&", RegexOptions.Compiled);
                string hashArg = "&h=" + match.Groups[1].ToString();

                // The e and h values returned by the API are passed on unchanged in the stream
                // URL.
                result = "http://tcdn.ustream.tv/video/" + videoId + "?preset_id=1" + expiresArg + hashArg;

                try
                {
                    request = (HttpWebRequest)WebRequest.Create(result);
                    response = (HttpWebResponse)request.GetResponse();
                    this.streamOpened = true;
                }
                catch (Exception)
                {
                    this.streamOpened = false;
                }
                if (!this.streamOpened)
                {
                    // "error" is returned when the stream cannot be opened. Any other exception
                    // goes on to the caller as a failed download.
                    return "error";
                }
                this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloading"); });
                Stream responseStream = response.GetResponseStream();
                this.FLVPath = Path.GetTempFileName();
                Stream outputStream = File.OpenWrite(this.FLVPath);
                int contentKb = (int)(response.ContentLength / 1000L);
                this.Invoke((MethodInvoker)delegate { this.progressBar.Maximum = contentKb; });
                byte[] buffer = new byte[8192];
                while (true)
                {
                    if (!this.continued)
                    {
                        break;
                    }

                    int count;
                    count = responseStream.Read(buffer, 0, buffer.Length);
                    int readKb = count / 1000;
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Value = Math.Min(this.progressBar.Maximum, this.progressBar.Value + readKb); });
                    if (count <= 0)
                    {
                        break;
                    }
                    outputStream.Write(buffer, 0, count);
                }
                outputStream.Close();
                responseStream.Close();
                this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloaded"); });
            }
            catch (Exception)
            {
                throw;
            }

            return vTitle;
        }

        private string getFC2FLVRequest(string pageURL, int movQuality)
        {
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("GettingLink"); });
            // The browser's FC2 login travels with every request through Cookie_Fc2.
            this.UpdateFC2CookieFromWebBrowserFC2();
            if (this.Cookie_Fc2 == null)
            {
                this.Cookie_Fc2 = new CookieContainer();
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pageURL);
            request.UserAgent = USER_AGENT;
            request.CookieContainer = this.Cookie_Fc2;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string vTitle = this.getMovTitleFromHtml(reader.ReadToEnd(), pageURL);

            // The video id is what follows /content/ or /a/content/, up to '/' or '?'.
            Match match = Regex.Match(pageURL.Replace("https://", "http://"), "(" + Regex.Escape(FC2_VIDEO_CONTENTS_URL_HEADER) + "|" + Regex.Escape(FC2_VIDEO_ADULT_CONTENTS_URL_HEADER) + ")([^/?]+)");
            string videoId = match.Groups[2].ToString();
            this.mv_time = 0;

            request = (HttpWebRequest)WebRequest.Create("http://video.fc2.com/api/v3/videoplaylist/" + videoId + "?sh=1&fs=0");
            request.UserAgent = USER_AGENT;
            request.CookieContainer = this.Cookie_Fc2;
            response = (HttpWebResponse)request.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            string playlist = reader.ReadToEnd();

            // "hq" is listed only for paid members; "nq" and then "lq" are the fallbacks.
            string path = "";
            if (movQuality == MOV_QUALITY_HIGH)
            {
                path = GetRegexString(playlist, "\"hq\":\"(.*?)\"");
            }
            if (path == "")
            {
                path = GetRegexString(playlist, "\"nq\":\"(.*?)\"");
            }
            if (path == "")
            {
                path = GetRegexString(playlist, "\"lq\":\"(.*?)\"");
            }
            if (path == "")
            {
                return "error";
            }

            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloading"); });
            this.FLVPath = Path.GetTempFileName();
            this.DownloadCmpFlg = false;
            this.downloadClient = new WebClient();
            this.downloadClient.Headers.Add(HttpRequestHeader.UserAgent, USER_AGENT);
            this.downloadClient.Headers.Add(HttpRequestHeader.Cookie, this.Cookie_Fc2.GetCookieHeader(new Uri("http://video.fc2.com")));
            this.downloadClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.downloadClient_DownloadProgressChanged);
            this.downloadClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.downloadClient_DownloadFileCompleted);
            this.downloadClient.DownloadFileAsync(new Uri("http://video.fc2.com" + path.Replace("\\", "")), this.FLVPath);
            // BtnCancel_Click cancels the client, which also sets DownloadCmpFlg.
            while (!this.DownloadCmpFlg)
            {
                Thread.Sleep(100);
            }
            this.Invoke((MethodInvoker)delegate { this.lblStatus.Text = this.m_ResourceManager.GetString("Downloaded"); });
            return vTitle;
        }
    }
}
