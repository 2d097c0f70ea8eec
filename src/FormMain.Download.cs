// FormMain: the entry point, the file-name and settings-encryption helpers, the niconico and Google Video downloaders and the choice of YouTube streams.
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Web;

namespace iTube {
	public partial class FormMain : Form{

		/// <summary>
		/// Starts the Windows Forms application and, within the partial FormMain, turns a video
		/// page into either a local temporary file or a pair of YouTube stream URLs. The niconico
		/// and Google Video methods take a file name from the page title and stream the media body
		/// in 8192-byte chunks into a temp file whose path goes into FLVPath. They update lblStatus
		/// and progressBar through Invoke, so they can run off the UI thread. Both stop reading
		/// when the shared continued flag turns false, and a failed login or link lookup sets
		/// continued to false and returns "error" instead of a title. The YouTube method returns
		/// nothing itself; it writes the chosen video and audio URLs into its ref arguments and
		/// sets bDownloadFmt22 and isWebM. EncryptString and DecryptString invert each other when
		/// given the same key.
		/// </summary>
		[STAThread]
		static void Main() {
			// Must run before any form is created, or controls are drawn without visual styles.
			Application.EnableVisualStyles();
			// Blocks until the main form closes; this message loop is what the Invoke calls in the
			// download methods post their UI updates to.
			Application.Run(new FormMain());
		}

		/// <summary>
		/// Makes one Replace pass per character returned by Path.GetInvalidFileNameChars, so on
		/// Windows "a/b:c" becomes "a-b-c". Empty input returns empty; null input throws at the
		/// first Replace.
		/// </summary>
		public static string ValidFileName(string s){
			string res = s;
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			foreach (char ifnc in invalidFileNameChars){
				res = res.Replace (ifnc, '-');
			}
			return res;
		}

		/// <summary>
		/// Encrypts the UTF-8 bytes of str with DES in the provider's default mode and padding,
		/// then returns them as Base64. The key bytes are fitted to the key and IV lengths by the
		/// same ResizeBytesArray call, and DES uses 8 bytes for both, so key and IV end up
		/// identical.
		/// </summary>
		public static string EncryptString(string str, string key){
			byte[] byteStr= System.Text.Encoding.UTF8.GetBytes(str);
			DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
			byte[] byteKey = System.Text.Encoding.UTF8.GetBytes(key);
			desProvider.Key = ResizeBytesArray(byteKey, desProvider.Key.Length);
			desProvider.IV = ResizeBytesArray(byteKey, desProvider.IV.Length);
			MemoryStream mStream = new MemoryStream();
			ICryptoTransform encryptor = desProvider.CreateEncryptor();
			CryptoStream cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);
			cStream.Write(byteStr, 0, byteStr.Length);
			// Writes the padded final block; reading the memory stream before this call would drop
			// the last block of ciphertext.
			cStream.FlushFinalBlock();
			byte[] encrypted = mStream.ToArray();
			cStream.Close();
			mStream.Close();
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// Mirrors EncryptString: it derives the same key and IV, decodes the Base64, and reads the
		/// decrypted stream back as UTF-8 text. Input that is not Base64 throws FormatException,
		/// and a wrong key usually fails the padding check with a CryptographicException.
		/// </summary>
		public static string DecryptString(string str, string key){
			DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
			byte[] byteKey = System.Text.Encoding.UTF8.GetBytes(key);
			desProvider.Key = ResizeBytesArray(byteKey, desProvider.Key.Length);
			desProvider.IV = ResizeBytesArray(byteKey, desProvider.IV.Length);
			byte[] byteStr= Convert.FromBase64String(str);
			MemoryStream mStream = new MemoryStream(byteStr);
			ICryptoTransform decryptor = desProvider.CreateDecryptor();
			CryptoStream cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read);
			StreamReader sReader = new StreamReader(cStream, System.Text.Encoding.UTF8);
			string s = sReader.ReadToEnd();
			sReader.Close();
			cStream.Close();
			mStream.Close();
			return s;
		}

		/// <summary>
		/// Fits any byte array into exactly newSize bytes. Shorter input is copied and padded with
		/// zeros. Longer input is folded by XOR-ing byte i into position i mod newSize; for
		/// example, 10 bytes into 8 leaves b0^b8 and b1^b9 in positions 0 and 1, and b2 through b7
		/// unchanged.
		/// </summary>
		static byte[] ResizeBytesArray(byte[] bytes, int newSize) {
			byte[] newBytes= new byte[newSize];
			if(bytes.Length <= newSize){
				for(int i = 0; i < bytes.Length; i++){
					newBytes[i]= bytes[i];
				}
			} else {
				int j = 0;
				for(int i = 0; i < bytes.Length; i++){
					// j wraps back to 0 at the end of the target, which gives i mod newSize
					// without a division.
					newBytes[j++]^= bytes[i];
					if(j >= newBytes.Length){
						j = 0;
					}
				}
			}
			return newBytes;
		}

		/// <summary>
		/// Calls MessageBox directly, so it must be called on the UI thread, unlike the
		/// Invoke-wrapped message boxes in the download methods.
		/// </summary>
		public void ShowMessage(string str){
			MessageBox.Show(str);
		}
		public void mydShowMessage(string str){
		}

		/// <summary>
		/// Logs in with n_id and n_pw, loads the watch page with the session cookies, and downloads
		/// the video to a temp file, returning the cleaned title or "error". If the page mentions
		/// dmc.nico, the media URLs come from GetNicoDMCDownloadURL. A single URL is then read with
		/// one resume attempt and periodic heartbeats, and several URLs are appended in order.
		/// Otherwise the getflv API supplies the URL, and a failed fetch falls back to an anonymous
		/// page load.
		/// </summary>
		string getNiconicoFLVRequest(string pageURL) {
			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("GettingLink"); });

			// One container is reused by every later request, so the session cookies set by the
			// login response go out with the page, API and media requests.
			CookieContainer cookie = new CookieContainer();
			HttpWebRequest request;
			HttpWebResponse response;
			StreamReader streamReader;
			string contents;
			string flvURL;
			// URL-encoding the id and password keeps an '&' or '=' inside them from splitting the
			// form fields, and it leaves only ASCII, which the next line relies on.
			string postData = "site=niconico&mail=" + HttpUtility.UrlEncode(n_id) + "&password=" + HttpUtility.UrlEncode(n_pw);
			byte[] byteData = System.Text.Encoding.ASCII.GetBytes(postData);

			request = (HttpWebRequest)WebRequest.Create("https://secure.nicovideo.jp/secure/login.php");
			request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";

			request.CookieContainer = cookie;
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			// ContentLength has to be set before GetRequestStream, and exactly this many bytes
			// must then be written.
			request.ContentLength = byteData.Length;
			Stream writer = request.GetRequestStream ();
			writer.Write (byteData, 0, byteData.Length);
			writer.Close ();

			// Login success is judged from the response header rather than the page body.
			response = (HttpWebResponse)request.GetResponse ();
			NameValueCollection headers = response.Headers;
			//check authflg before cookie CookieContainer hit
			string[] values = headers.GetValues("x-niconico-authflag");
			//authflg = 0 is login fail. 
			if(values == null || values[0] == "0") {
				this.Invoke((MethodInvoker)delegate { MessageBox.Show ("ログインできませんでした。\nユーザーIDの設定が間違っているか、メンテナンス中の可能性があります。"); });
				// Clearing continued stops any loop that checks the flag, and "error" tells the
				// caller that no title was produced.
				continued = false;
				return "error";
			}
			streamReader = new StreamReader(response.GetResponseStream());
			contents = streamReader.ReadToEnd();

			request = (HttpWebRequest)WebRequest.Create(pageURL);
			request.CookieContainer = cookie;
			request.Method = "GET";
			response = (HttpWebResponse)request.GetResponse ();
			streamReader = new StreamReader(response.GetResponseStream());
			contents = streamReader.ReadToEnd();

			// The greedy first group runs up to the last '-' in the title, so "Song - Artist -
			// niconico" yields "Song - Artist". If nothing matches, the title is an empty string.
			Match mt = Regex.Match(contents, "<title>(.*)-(.*)</title>",RegexOptions.IgnoreCase | RegexOptions.Compiled);
			string title = ValidFileName(mt.Groups[1].ToString().Trim());

			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("Downloading"); });
			// Takes the text after "watch/" and drops any query string, so ".../watch/sm123?ref=x"
			// gives "sm123".
			mt = Regex.Match(pageURL, "watch/(.+?)$", RegexOptions.Compiled);
			string videoIdString = mt.Groups[1].ToString();
			videoIdString = videoIdString.Split('?')[0];
			// Matches "nm" anywhere in the URL. This method only ever sets DownloadNMFlg to true,
			// never back to false.
			mt = Regex.Match(pageURL, "nm",RegexOptions.Compiled);
			if (mt.Groups[0].ToString() != "")
			{
				DownloadNMFlg = true;
			}
			// Any occurrence of "dmc.nico" in the page selects the DMC path; the unescaped dot
			// matches any character.
			if(Regex.IsMatch(contents, "dmc.nico")) {
				string apiNicoDmcUrl = "";
				string trackingId = "";
				ArrayList urlOfGetKeyArray;
				string sessionUrl;
				// trackingId, apiNicoDmcUrl and cookie are filled through ref. The session URL
				// built next from apiNicoDmcUrl is what the heartbeats target.
				urlOfGetKeyArray = GetNicoDMCDownloadURL(pageURL, contents, ref trackingId, ref apiNicoDmcUrl, ref cookie);
				sessionUrl = "https://api.dmc.nico/api/sessions/"+apiNicoDmcUrl+"?_format=json&_method=PUT";

				// GetTempFileName creates an empty file, and OpenWrite then writes into it from
				// the start.
				FLVPath = Path.GetTempFileName();
				Stream outStream = File.OpenWrite(FLVPath);
				
				if (urlOfGetKeyArray.Count == 1) {
					try {
						request = (HttpWebRequest)WebRequest.Create(urlOfGetKeyArray[0].ToString());
						request.CookieContainer = cookie;
					} catch (Exception) {
						throw;
					}
					try {
						response = (HttpWebResponse)request.GetResponse();
					} catch (Exception) {
						throw;
					}
					Stream st= response.GetResponseStream();
					// Progress is in thousandths of the content length: 2,500,000 of 10,000,000
					// bytes shows 250.
					this.Invoke((MethodInvoker)delegate { progressBar.Maximum = 1000; });

					DateTime nowTime= DateTime.Now;
					byte[] data = new byte[8192];
					int num;
					bool timeOutFlg = false;
					decimal totalRead = 0;
					// ContentLength is -1 when the server sends none. In that case progress is
					// never updated, and since totalRead < -1 is false, the first zero-byte read
					// ends the loop.
					decimal contentLength = response.ContentLength;
					while (true) {
						// Lets queued UI messages run, so a cancel action can clear continued
						// while this loop is busy.
						Application.DoEvents();
						if (continued == false) {
							break;
						}
						num = st.Read(data, 0, data.Length);
						totalRead = totalRead + num;
						if (contentLength > 0) {
							// Math.Min keeps the bar at 1000 if more bytes arrive than were
							// announced.
							this.Invoke((MethodInvoker)delegate { progressBar.Value = Math.Min(progressBar.Maximum, (int)(totalRead / contentLength * 1000)); });
						}

						if (num > 0) {
							outStream.Write(data, 0, num);
							timeOutFlg = false;

						} else if (totalRead < contentLength && !timeOutFlg) {
							st.Close();
							request = (HttpWebRequest)WebRequest.Create(urlOfGetKeyArray[0].ToString());
							request.CookieContainer = cookie;
							request.AddRange((int)totalRead);
							response = (HttpWebResponse)request.GetResponse();
							st = response.GetResponseStream();
							timeOutFlg = true;
						} else {
							break;
						}
						// More than 10 seconds since the last heartbeat triggers another one to
						// keep the DMC session alive during the download, then the timer restarts.
						if ((DateTime.Now - nowTime).TotalSeconds > 10)
						{
							nicoHeartBeat(
								pageURL,
								sessionUrl,
								trackingId,
								ref cookie);
							nowTime = DateTime.Now;
						}
				}
					outStream.Close();
					st.Close();
				} else {
						// Several URLs are fetched in order and appended into one file. Progress
						// counts finished URLs, and the maximum is Count - 1 so the last index
						// fills the bar.
						this.Invoke((MethodInvoker)delegate { progressBar.Maximum = urlOfGetKeyArray.Count - 1; });
						DateTime nowTime = DateTime.Now;
						for (int i = 0; i < urlOfGetKeyArray.Count; i++) {
							try {
								request = (HttpWebRequest)WebRequest.Create(urlOfGetKeyArray[i].ToString());
								request.CookieContainer = cookie;
							} catch (Exception) {
								throw;
							}
							try {
								response = (HttpWebResponse)request.GetResponse();
							} catch (Exception) {
								throw;
							}
							Stream st= response.GetResponseStream();
							byte[] data = new byte[8192];
							while(true)
							{

								// The heartbeat timer is shared across all segments, so a slow
								// sequence of short segments still sends one every 10 seconds or
								// so.
								if ((DateTime.Now - nowTime).TotalSeconds > 10)
								{
							        nicoHeartBeat(
								        pageURL,
								        sessionUrl,
								        trackingId,
								        ref cookie);
									nowTime = DateTime.Now;
								}

								// This break leaves only the read loop for the current URL; the
								// for loop still requests each remaining URL, and each of those
								// reads stops at once.
								if (continued == false) {
									break;
								}
								int num = st.Read(data, 0, data.Length);
								if (num <= 0)
								{
									break;
								}
								outStream.Write(data, 0, num);
							}
							st.Close();
							// Invoke runs synchronously, so the captured i is still the current
							// index when the bar is set.
							this.Invoke((MethodInvoker)delegate { progressBar.Value = i; });
						}
						outStream.Close();
				}
			} else {
				// The getflv reply is a URL-encoded list of key=value pairs joined by '&'. After
				// Shift_JIS decoding, the parsing expects the length at index 1 and the media URL
				// at index 2.
				request = (HttpWebRequest)WebRequest.Create ("http://www.nicovideo.jp/api/getflv?v=" + videoIdString);
				request.CookieContainer = cookie;
				request.Method = "GET";
				response = (HttpWebResponse)request.GetResponse ();
				streamReader = new StreamReader(response.GetResponseStream());
				contents = streamReader.ReadToEnd();
				{
					System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
					contents = HttpUtility.UrlDecode(contents, enc);
					string[] tmpArray = contents.Split('&');
					try
					{
						// The digits after "l=" are rounded down to a multiple of 1000 and then
						// divided by 1000, so 125432 becomes 125. A missing field or a failed
						// parse leaves mv_time at 0.
						mt = Regex.Match(tmpArray[1], "l=([0-9]+)", RegexOptions.Compiled);
						this.mv_time = int.Parse(mt.Groups[1].ToString());
						mv_time = (this.mv_time - (this.mv_time % 1000)) /1000;
					}
					catch (Exception)
					{
						mv_time = 0;
					}

					// Unlike index 1, index 2 is read outside any try block, so a reply with fewer
					// than three fields throws here.
					mt = Regex.Match(tmpArray[2], "url=(.+?)$");
					flvURL = HttpUtility.UrlDecode(mt.Groups[1].ToString(), enc);

					if (DownloadNMFlg == true)
					{
						flvURL = flvURL + "as3";
					}
					// If creating or fetching the logged-in URL fails, the code retries with a
					// fresh cookie container and a URL taken from an anonymous load of the page.
					// Failures on that second attempt propagate to the caller.
					bool bUseNormalCookie = false;

					try {
						request = (HttpWebRequest)WebRequest.Create (flvURL);
						request.CookieContainer = cookie;
					} catch (Exception) {
						bUseNormalCookie = true;
					}
					try {
						response = (HttpWebResponse)request.GetResponse();
					} catch (Exception) {
						bUseNormalCookie = true;
					}
					if(bUseNormalCookie)
					{
						CookieContainer normalCookie = new CookieContainer();
						request = (HttpWebRequest)WebRequest.Create (pageURL);
						request.CookieContainer = normalCookie;
						request.Method = "GET";
						response = (HttpWebResponse)request.GetResponse ();
						streamReader = new StreamReader(response.GetResponseStream());
						contents = streamReader.ReadToEnd();
						flvURL = GetNicoDownloadUrlForNotLogin(contents);
						try {
							request = (HttpWebRequest)WebRequest.Create (flvURL);
							request.CookieContainer = normalCookie;
						} catch (Exception) {
							throw;
						}
						try {
							response = (HttpWebResponse)request.GetResponse();
						} catch (Exception) {
							throw;
						}
					}

					Stream st = response.GetResponseStream();
					this.FLVPath = Path.GetTempFileName();
					Stream outStream = File.OpenWrite(FLVPath);
					// Progress is counted in thousands of bytes: a full 8192-byte read adds 8, and
					// a 999-byte read adds 0. A missing length (-1) makes the maximum 0, so
					// Math.Min holds the bar at 0.
					this.Invoke((MethodInvoker)delegate { progressBar.Maximum = (int)(response.ContentLength / 1000); });

					byte[] data = new byte[8192];
					while (true) {
						if (continued == false) {
							break;
						}
						int num = st.Read(data, 0, data.Length);
						// The bar is updated before the end-of-stream check; a zero-byte read
						// simply adds 0.
						this.Invoke((MethodInvoker)delegate { progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + num / 1000); });

						if (num <= 0) {
							break;
						}
						outStream.Write(data, 0, num);
					}
					outStream.Close();
					st.Close();
				}
			}
			// "Downloaded" is shown even when the loop ended because continued was cleared.
			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("Downloaded"); });
			return title;
		}
		
		/// <summary>
		/// Loads the videohosted form of the page, takes the title, duration and video URL from it,
		/// and streams that URL into a temp file, returning the title or "error".
		/// </summary>
		string getGoogleFLVRequest(string pageURL) {
			pageURL = pageURL.Replace("videoplay", "videohosted");

			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("GettingLink"); });

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create (pageURL);
			request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
			request.Method = "GET";
			HttpWebResponse response = (HttpWebResponse)request.GetResponse ();
			StreamReader streamReader = new StreamReader(response.GetResponseStream());
			string contents = streamReader.ReadToEnd();

			Match mt = Regex.Match(contents, "<title>(.+?)</title>", RegexOptions.Compiled);
			// The regex runs after the colon replacement and turns backslash, slash, colon, comma,
			// semicolon, asterisk, question mark, double quote, angle brackets and pipe into '_'.
			// Because of that, "&amp;" arrives as "&amp_", which the later Replace turns back into
			// "&", so "Tom &amp; Jerry" becomes "Tom & Jerry".
			string title = mt.Groups[1].Value.Replace(':', '-');
			title = Regex.Replace (title, @"[\\/:,;*?""<>|]", "_");
			title = title.Replace('\\', '-');
			title = title.Replace('¥', '-');
			title = title.Replace('/', '-');
			title = title.Replace('*', '-');
			title = title.Replace('?', '-');
			title = title.Replace("&quot;", "-");
			title = title.Replace('<', '-');
			title = title.Replace('>', '-');
			title = title.Replace('|', '-');
			title = title.Replace("&amp_", "&");
			title = title.Replace("&#39_", "'");
			title = ValidFileName(title);

			try
			{
				// The duration in milliseconds is truncated to whole seconds, so 95400 gives 95. A
				// missing value leaves mv_time at 0.
				mt = Regex.Match(contents, @"VP_videoDurationMs=(\d+?);", RegexOptions.Compiled);
				this.mv_time = int.Parse(mt.Groups[1].ToString());
				mv_time = (this.mv_time - (this.mv_time % 1000)) /1000;
			}
			catch (Exception)
			{
				mv_time = 0;
			}
			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("Downloading"); });

			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
			// The whole page is URL-decoded with Shift_JIS before the video URL is searched for.
			contents = HttpUtility.UrlDecode(contents, enc);

			// Matches the literal escape text "\x3d" and "\x26" in the page; group 1 lazily takes
			// everything up to "\x26thumbnailUrl".
			mt = Regex.Match(contents, @"videoUrl\\x3d(.+?)\\x26thumbnailUrl(.+?)");
			string flvURL = mt.Groups[1].ToString();

			if (!flvURL.StartsWith("http://"))
			{
				this.Invoke((MethodInvoker)delegate { MessageBox.Show ("動画の取得に失敗しました。\n\nダウンロードしようとしたページがGoogle Videoではない可能性があります。\n（Google Videoの検索結果にはGoogle Video以外の動画サイトも含まれています）\n\nまたはGoogle Videoの仕様変更があった可能性があります。"); });
				continued = false;
				return "error";
			}

			try
			{
				request = (HttpWebRequest)WebRequest.Create (flvURL);
			} catch (Exception) {
				throw;
			}
			try {
				response = (HttpWebResponse)request.GetResponse ();
			} catch (Exception) {
				throw;
			}
			
			Stream st = response.GetResponseStream();

			this.FLVPath = Path.GetTempFileName();
			Stream outStream = File.OpenWrite(FLVPath);
			// Uses the same thousand-byte progress units as the niconico path.
			this.Invoke((MethodInvoker)delegate { progressBar.Maximum = (int)(response.ContentLength / 1000); });

			byte[] data = new byte[8192];
			while (true)
			{
				if (continued == false)
				{
					break;
				}
				int num = st.Read(data, 0, data.Length);
				this.Invoke((MethodInvoker)delegate { progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + num / 1000); });
	
				if( num <= 0 )
				{
					break;
				}
				outStream.Write(data, 0, num);
			}
			outStream.Close();
			st.Close();

			this.Invoke((MethodInvoker)delegate { lblStatus.Text = m_ResourceManager.GetString("Downloaded"); });
			return title;
		}

		/// <summary>
		/// Chooses YouTube itags from the ytPlayer text and resolves them to URLs. Entries are
		/// filtered and sorted by quality and container. rank then walks a fixed order of formats
		/// at 720p and above for the high pick, and 480p to 240p for the stream pick. The matching
		/// video and audio URLs are collected next. The high pair is used only when requested and
		/// complete, and the final URLs get duplicate arguments removed and a signature added.
		/// </summary>
		void getYoutubeDownloadURL(string page, string ytPlayer, 	int movQuality, 
			int rank, bool isMP4Only, ref string movieDownloadURL, ref string audioDownloadURL) {
			string itag4320p60Fmt = "";
			string itag4320pFmt = "";
			string itag2160p60Fmt = "";
			string itag2160pFmt = "";
			string itag1440p60Fmt = "";
			string itag1440pFmt = "";
			string itag1080p60Fmt = "";
			string itag1080pFmt = "";
			string itag720p60Fmt = "";
			string itag4320p60WebMFmt = "";
			string itag4320pWebMFmt = "";
			string itag2160p60WebMFmt = "";
			string itag2160pWebMFmt = "";
			string itag1440p60WebMFmt = "";
			string itag1440pWebMFmt = "";
			string itag1080p60WebMFmt = "";
			string itag1080pWebMFmt = "";
			string itag720p60WebMFmt = "";
			string itag720pFmt = "";
			string itag480pFmt = "";
			string itag360pFmt = "";
			string itag240pFmt = "";
			string itag720pWebMFmt = "";
			string itag480pWebMFmt = "";
			string itag360pWebMFmt = "";
			string itag240pWebMFmt = "";

			// After unescaping and removing backslashes and quotes, a line break is placed before
			// each "{itag:", so the (.*) match below, which stops at a newline, captures one
			// format entry per line.
			ytPlayer = System.Web.HttpUtility.UrlDecode(ytPlayer);
			ytPlayer = ytPlayer.Replace("\\u0026", "&");
			ytPlayer = ytPlayer.Replace("\\", "");
			ytPlayer = ytPlayer.Replace("\"", "");
			ytPlayer = ytPlayer.Replace("{itag:", "\n{itag:");
			ytPlayer = fixYtPlayerContent(ytPlayer);
			MatchCollection itagMc;
			itagMc = Regex.Matches (ytPlayer, @"({itag:.*)");
			// ytPlayer is rebuilt from only the kept entries, so the URL scan and
			// addDecryptSignature below see the filtered text.
			ytPlayer = "";
			foreach (Match itagTmp in itagMc){
				string mediaTmp = itagTmp.Groups [1].ToString();
				//shdflg mmflg check
				if (
					!Regex.IsMatch(mediaTmp, "&mm=[0-9]+,") &&
					!Regex.IsMatch(mediaTmp, "&aitags=[0-9]+,") &&
					!Regex.IsMatch(mediaTmp, "type:FORMAT_STREAM_TYPE_OTF")
				) {
				ytPlayer = ytPlayer + mediaTmp + "\n";

					Match mt = Regex.Match(itagTmp.Groups [0].ToString(), "itag=([0-9]+)", RegexOptions.Compiled);
					string itag = mt.Groups [1].ToString ();

					// Any "mp4" in an entry marks it MP4; every other entry is treated as WebM.
					bool isMP4 = Regex.IsMatch (mediaTmp, "mp4", RegexOptions.Compiled);
					mt = Regex.Match(mediaTmp, "qualityLabel(=|:)([0-9]+p(60)?)", RegexOptions.Compiled);

					string qualityLabel = mt.Groups [2].ToString ();
					// A later entry with the same label overwrites an earlier one. The exception
					// is MP4 at 720p and below, where the first itag seen is kept unless one of
					// the listed CONTAIN_AUDIO itags appears, which then takes over.
					switch (qualityLabel) {
					case "4320p60":
						if (isMP4)
							itag4320p60Fmt = itag; 
						else
							itag4320p60WebMFmt = itag; 
						break;
					case "4320p":
						if (isMP4)
							itag4320pFmt = itag; 
						else
							itag4320pWebMFmt = itag; 
						break;
					case "2160p60":
						if (isMP4)
							itag2160p60Fmt = itag; 
						else
							itag2160p60WebMFmt = itag; 
						break;
					case "2160p":
						if (isMP4)
							itag2160pFmt = itag; 
						else
							itag2160pWebMFmt = itag; 
						break;
					case "1440p60":
						if (isMP4)
							itag1440p60Fmt = itag; 
						else
							itag1440p60WebMFmt = itag; 
						break;
					case "1440p":
						if (isMP4)
							itag1440pFmt = itag; 
						else
							itag1440pWebMFmt = itag; 
						break;
					case "1080p60":
						if (isMP4)
							itag1080p60Fmt = itag; 
						else
							itag1080p60WebMFmt = itag; 
						break;
					case "1080p":
						if (isMP4)
							itag1080pFmt = itag; 
						else
							itag1080pWebMFmt = itag; 
						break;
					case "720p60":
						if (isMP4)
							itag720p60Fmt = itag; 
						else
							itag720p60WebMFmt = itag; 
						break;
					case "720p":
					case "hd720":
						if (isMP4) {
							if (itag720pFmt == "" || itag == CONTAIN_AUDIO_ITAG_720_MP4)
								itag720pFmt = itag;
						} else
							itag720pWebMFmt = itag; 
						break;
					case "480p":
					case "large":
						if (isMP4) {
							if (itag480pFmt == "" || itag == CONTAIN_AUDIO_ITAG_480_FLV)
								itag480pFmt = itag;
						} else
							itag480pWebMFmt = itag; 
						break;
					case "360p":
					case "medium":
						if (isMP4) {
							if (
								itag360pFmt == "" || 
								itag == CONTAIN_AUDIO_ITAG_360_FLV || 
								itag == CONTAIN_AUDIO_ITAG_360_MP4
							) {
							itag360pFmt = itag;
							}
						}	else
							itag360pWebMFmt = itag; 
						break;
					case "240p":
					case "small":
						if (isMP4) {
							if (itag240pFmt == "" || itag == CONTAIN_AUDIO_ITAG_240_FLV)
								itag240pFmt = itag;
						} else
							itag240pWebMFmt = itag; 
						break;
					}

				}
			}
			string firstMovieURLArg = "NOT_FOUND";
			string secondMovieURLArg = "NOT_FOUND";
			bool bIsWebMRet = false;
			bool bIsWebMStreamRet = false;
			// count_tmp counts down through the available formats in a fixed order: 4320p60 MP4,
			// 4320p60 WebM, 4320p MP4, and so on down to 720p WebM. WebM entries are skipped when
			// isMP4Only is set. For example, with only 1080p MP4, 1080p WebM and 720p MP4
			// available, rank 1 picks 1080p WebM, or 720p MP4 when isMP4Only is set. A negative
			// rank acts as 0, and a rank past the end leaves "NOT_FOUND".
			int count_tmp = Math.Max (0, rank);
			if (itag4320p60Fmt != "" ) {
				if (count_tmp == 0) {
					firstMovieURLArg = itag4320p60Fmt;
				}
				count_tmp--;
			}
			if ((itag4320p60WebMFmt != "" ) && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg = itag4320p60WebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag4320pFmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag4320pFmt; 
				}
				count_tmp--;
			}
  			if ((itag4320pWebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg = itag4320pWebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag2160p60Fmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag2160p60Fmt; 
				}
				count_tmp--;
			}
  			if ((itag2160p60WebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag2160p60WebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag2160pFmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag2160pFmt; 
				}
				count_tmp--;
			}
  			if ((itag2160pWebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag2160pWebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag1440p60Fmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1440p60Fmt; 
				}
				count_tmp--;
			}
  			if ((itag1440p60WebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1440p60WebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag1440pFmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1440pFmt; 
				}
				count_tmp--;
			}
  			if ((itag1440pWebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1440pWebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag1080p60Fmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1080p60Fmt; 
				}
				count_tmp--;
			}
  			if ((itag1080p60WebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1080p60WebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag1080pFmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1080pFmt; 
				}
				count_tmp--;
			}
  			if ((itag1080pWebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag1080pWebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag720p60Fmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag720p60Fmt;
				}
				count_tmp--;
			}
   			if ((itag720p60WebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg  = itag720p60WebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}
			if (itag720pFmt != "") {
				if (count_tmp == 0) {
					firstMovieURLArg  = itag720pFmt;
				}
				count_tmp--;
			}
   			if ((itag720pWebMFmt != "") && !isMP4Only){
				if (count_tmp == 0) {
					firstMovieURLArg = itag720pWebMFmt;
					bIsWebMRet = true;
				}
				count_tmp--;
			}

			// The same countdown with its own counter covers 480p, 360p and 240p, and it sets
			// bIsWebMStreamRet when it picks a WebM entry.
			int count_stream_tmp = Math.Max (0, rank);
			if (itag480pFmt != "")
			{
				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag480pFmt;
				}
				count_stream_tmp--;
			}
 			if ((itag480pWebMFmt!= "") && !isMP4Only)
			{

				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag480pWebMFmt;
					bIsWebMStreamRet = true;
				}
				count_stream_tmp --;
			}
			if (itag360pFmt != "")
			{
				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag360pFmt;
				}
				count_stream_tmp --;
			}
			if ((itag360pWebMFmt != "") && !isMP4Only)
			{

				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag360pWebMFmt;
					bIsWebMStreamRet = true;
				}
				count_stream_tmp --;
			}
			if (itag240pFmt != "")
			{
				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag240pFmt;
				}
				count_stream_tmp --;
			}
			if ((itag240pWebMFmt != "") && !isMP4Only)
			{

				if (count_stream_tmp == 0)
				{
					secondMovieURLArg = itag240pWebMFmt;
					bIsWebMStreamRet = true;
				}
				count_stream_tmp --;
			}
			string reqMovieURL = "";
			string reqStreamMovieURL = "";
			string reqAudioURL = "";
			string reqStreamAudioURL = "";

			// Scans every http or https URL left in the filtered player text.
			itagMc = Regex.Matches (ytPlayer, @"(https?://[0-9a-zA-Z_/:%#$&?\(\)~.=+-]+)");
			foreach (Match itagTmp in itagMc) {
				
				string itagURL = itagTmp.Groups [0].ToString ();
				itagURL = itagURL.Replace ("\\\\u0026", "&");
				itagURL = itagURL.Replace (",", "");
				itagURL = itagURL.Replace ("\\", "");
				itagURL = itagURL.Replace ("\"", "");
					// The first URL that matches fills each slot. The else branch keeps one URL
					// from filling both the high slot and the stream slot.
					if (
						reqMovieURL == "" &&
						Regex.IsMatch(itagURL, "itag=" + firstMovieURLArg)
					) {
					reqMovieURL = itagURL;
						} else if (
						reqStreamMovieURL == "" &&
						Regex.IsMatch(itagURL, "itag=" + secondMovieURLArg)
					) {
					reqStreamMovieURL = itagURL;
						}
				// For the high MP4 pick, 141 replaces any earlier match while 140 only fills an
				// empty slot, so 141 is preferred. The stream block below reverses this, so 140
				// wins there.
				if (!bIsWebMRet) {
					if (Regex.IsMatch (itagURL, "itag=141") || Regex.IsMatch (itagURL, "itag=140")) {
						if ((reqAudioURL == "" && Regex.IsMatch (itagURL, "itag=140")) || Regex.IsMatch (itagURL, "itag=141")) {
							reqAudioURL = itagURL;
						}
					}
				}
				if (!bIsWebMStreamRet) {
					if(Regex.IsMatch (itagURL, "itag=141") || Regex.IsMatch (itagURL, "itag=140")) {
						if ((reqStreamAudioURL == "" && Regex.IsMatch (itagURL, "itag=141")) || Regex.IsMatch (itagURL, "itag=140")) {
							reqStreamAudioURL = itagURL;
						}
					}
				}
				// For WebM, 250 replaces any earlier match for the high pick. The stream block
				// runs only while its slot is empty, so the first 250 or 249 found is kept.
				if (bIsWebMRet) {
					if (Regex.IsMatch (itagURL, "itag=250") || Regex.IsMatch (itagURL, "itag=249")) {
						if ((reqAudioURL == "" && Regex.IsMatch (itagURL, "itag=249")) || Regex.IsMatch (itagURL, "itag=250")) {
							reqAudioURL = itagURL;
						}
					}
				}
				if (reqStreamAudioURL == "") {
					if (bIsWebMStreamRet) {
						if (Regex.IsMatch (itagURL, "itag=250") || Regex.IsMatch (itagURL, "itag=249")) {
							if ((reqStreamAudioURL == "" && Regex.IsMatch (itagURL, "itag=250")) || Regex.IsMatch (itagURL, "itag=249")) {
								reqStreamAudioURL = itagURL;
							}
						}
					}
				}
			}
			bDownloadFmt22 = false;
			// When reqMovieURL is empty, nothing is assigned, and the check below sees whatever
			// the caller passed in through the ref arguments.
			if (movQuality == MOV_QUALITY_HIGH) {
				if(reqMovieURL != "") {
					movieDownloadURL = reqMovieURL;
					audioDownloadURL = reqAudioURL;
				}
				if (movieDownloadURL != "" && audioDownloadURL != "") {
					bDownloadFmt22 = true;
					isWebM = bIsWebMRet;
				}
			}
			// If the high pair was not requested or is incomplete, the stream pair and its
			// container flag are used instead.
			if (!bDownloadFmt22) {
				movieDownloadURL = reqStreamMovieURL;
				audioDownloadURL = reqStreamAudioURL;
				isWebM = bIsWebMStreamRet;
			}
			// Duplicate query arguments are removed first, then a signature is appended using the
			// page and the filtered player text.
			movieDownloadURL = deleteDupulicateArg(movieDownloadURL);
			audioDownloadURL = deleteDupulicateArg(audioDownloadURL);
			movieDownloadURL = addDecryptSignature(movieDownloadURL, page, ytPlayer);
			audioDownloadURL = addDecryptSignature(audioDownloadURL, page, ytPlayer);

			// Renames an argument with an empty name to sig, so "...&=ABC" becomes "...&sig=ABC".
			movieDownloadURL = movieDownloadURL.Replace("&=", "&sig=");
			audioDownloadURL = audioDownloadURL.Replace("&=", "&sig=");
		}

	}
}
