// FormMain: the INI-file calls, the FC2 and niconico logins, the niconico dmc session, the converter's progress, the USTREAM key helper and the browser's other events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using mshtml;
using HongliangSoft.Utilities.Gui;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace iTube
{
	public partial class FormMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Thin P/Invoke wrappers over the Win32 private-profile (INI file) functions in kernel32.
        /// They are static and hold no state, so callers pass the INI file path on every call.
        /// </summary>
        private class IniFileHandler
        {
            /// <summary>
            /// Copies the value of lpKeyName in section lpAppName into lpReturnedString, or copies
            /// lpDefault when the key is absent. It returns the number of characters copied, not
            /// counting the terminating null. nSize should not exceed the builder's capacity, and a
            /// longer value is cut to nSize-1 characters.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
            public static extern UInt32 GetPrivateProfileString(String lpAppName,
                                                                String lpKeyName,
                                                                String lpDefault,
                                                                System.Text.StringBuilder lpReturnedString,
                                                                UInt32 nSize,
                                                                String lpFileName);

            /// <summary>
            /// Binds the ANSI entry point to a byte buffer, so the caller gets the raw bytes and
            /// chooses the encoding used to decode them.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
            public static extern UInt32 GetPrivateProfileStringByByteArray(String lpAppName,
                                                                           String lpKeyName,
                                                                           String lpDefault,
                                                                           Byte[] lpReturnedString,
                                                                           UInt32 nSize,
                                                                           String lpFileName);


            /// <summary>
            /// Returns the key's value parsed as an integer, or nDefault when the key is missing.
            /// The result is declared unsigned, so a negative value comes back as a large UInt32
            /// unless the caller casts it back to int.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
            public static extern UInt32 GetPrivateProfileInt(String lpAppName,
                                                             String lpKeyName,
                                                             Int32 nDefault,
                                                             String lpFileName);


            /// <summary>
            /// Writes lpString under the key, creating the file, section or key as needed. A null
            /// key removes the whole section and a null value removes just the key; the return
            /// value is nonzero on success.
            /// </summary>
            [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
            public static extern UInt32 WritePrivateProfileString(String lpAppName,
                                                                  String lpKeyName,
                                                                  String lpString,
                                                                  String lpFileName);
        };

        /// <summary>
        /// Loads two FC2 pages in the hidden webBrowserFc2 control, then copies that control's
        /// cookies into a fresh Cookie_Fc2 container for later HttpWebRequest calls. Each load is
        /// awaited by polling WebBrowserFlg, which webBrowserFc2_DocumentCompleted clears.
        /// </summary>
        private void fc2cookie()
        {
            DateTime beginTime;
            TimeSpan ts;
            // The loops compare ts.Seconds with this value, so each wait gives up about 6 seconds
            // after navigation when no document completes.
            int timeout_second = 5;

            // The flag is set before Navigate, so the DocumentCompleted that clears it can only
            // belong to this load or a later one.
            WebBrowserFlg = true;
            webBrowserFc2.Navigate("http://video.fc2.com/payment_register");
            beginTime = DateTime.Now;

            while (WebBrowserFlg)
            {
                System.Threading.Thread.Sleep(100);

                ts = DateTime.Now - beginTime;
                if (ts.Seconds > timeout_second)
                {
                    break;
                }
                // DoEvents lets the control's DocumentCompleted handler run on this same UI
                // thread. Without it the flag could not change and every wait would run to the
                // timeout.
                Application.DoEvents();

            }

            // Clearing FC2PayFlg here limits the paid-member check in
            // webBrowserFc2_DocumentCompleted to the first page. The second load only refreshes
            // PageHtml_FC2.
            FC2PayFlg = false;

            WebBrowserFlg = true;
            webBrowserFc2.Navigate("http://video.fc2.com/");
            beginTime = DateTime.Now;

            while (WebBrowserFlg)
            {
                System.Threading.Thread.Sleep(100);

                ts = DateTime.Now - beginTime;
                if (ts.Seconds > timeout_second)
                {
                    break;
                }
                Application.DoEvents();

            }

            // Blocks the UI thread for one more second after the second load completes or times
            // out, before the cookies are read.
            System.Threading.Thread.Sleep(1000);            
            WebBrowserFlg = true;

            /* cookie取得 */
            Cookie_Fc2 = new CookieContainer();
            // Document.Cookie lists cookies as "a=1; b=2", but CookieContainer.SetCookies takes a
            // comma-separated list, so this passes "a=1, b=2" for the page's URL. The fresh
            // container discards any cookies held before.
            string cookie = webBrowserFc2.Document.Cookie.Replace(";", ",");
            Cookie_Fc2.SetCookies(webBrowserFc2.Document.Url, cookie);
        }

        private delegate void doConvertDelegate();
        private delegate void checkUpdateDelegate();

        /// <summary>
        /// Posts the FC2 login form through the ActiveX browser axWebBrowser1, so the resulting
        /// session lives in that browser and not in a CookieContainer.
        /// </summary>
        private void fc2Login(String mail, String password)
        {
            DateTime beginTime;
            TimeSpan ts;
            // Because the check below reads ts.Seconds, the wait ends about 31 seconds after the
            // post when loading never finishes.
            int timeout_second = 30;

            // An empty mail or password returns at once without sending anything.
            if (mail == "" || password == "")
            {
                return;
            }
            
            #region FC2,niconicoオフィシャルページにアクセスしログインをする //PC連携サービス

            // Only mail and password are URL-encoded, so characters such as & or = in them cannot
            // split the form fields. For example, a password a&b is sent as a%26b.
            string targetData = "mode=login&email=" + HttpUtility.UrlEncode(mail) + "&password=" + HttpUtility.UrlEncode(password) + "&Submit= 送 信 ";
            // Navigate2 takes post data as an object holding a byte array, and supplying it turns
            // the navigation into a POST.
            object post_data = System.Text.Encoding.UTF8.GetBytes(targetData);

            object header = "Content-Type: application/x-www-form-urlencoded\n\r";
            object flag = "";
            object target = "https://secure.id.fc2.com/index.php";

            axWebBrowser1.Navigate2(ref target, ref flag, ref flag, ref post_data, ref header);

            beginTime = DateTime.Now;

            // Waits until the control is both idle and READYSTATE_COMPLETE, pumping messages so
            // the control can keep loading.
            while (axWebBrowser1.Busy || axWebBrowser1.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
            {
                System.Threading.Thread.Sleep(100);

                ts = DateTime.Now - beginTime;
                if (ts.Seconds > timeout_second)
                {
                    break;
                }
                Application.DoEvents();

            }
            #endregion

        }

        /// <summary>
        /// Reports a niconico session when the body of the page currently in axWebBrowser1 contains
        /// the logout URL. The result therefore depends on whichever page that control last loaded.
        /// </summary>
        private bool isNiconicoLogined()
        {
            HTMLDocument html2 = (HTMLDocument)axWebBrowser1.Document;

            string html = ((DispHTMLDocument)html2).body.innerHTML;

            return Regex.IsMatch(html, "https://secure.nicovideo.jp/secure/logout", RegexOptions.Compiled);
        }

        /// <summary>
        /// Posts the login form only when isNiconicoLogined finds no session on the page now shown.
        /// Afterwards, if nextURL is non-empty, it sets isNicoNextURL and opens nextURL. nextURL
        /// must not be null, since Equals is called on it.
        /// </summary>
        private void niconicoLogin(String mail, String password,String nextURL)
        {

            bool isLogin = false;

            #region FC2,niconicoオフィシャルページにアクセスしログインをする //PC連携サービス

            if (!isNiconicoLogined())
            {
                isLogin = true;

                string targetData = "site=niconico&mail=" + HttpUtility.UrlEncode(mail) + "&password=" + HttpUtility.UrlEncode(password);
                object post_data = System.Text.Encoding.UTF8.GetBytes(targetData);

                object header = "Content-Type: application/x-www-form-urlencoded\n\r";
                object flag = "";
                object target = "https://secure.nicovideo.jp/secure/login.php";

                axWebBrowser1.Navigate2(ref target, ref flag, ref flag, ref post_data, ref header);
            }
 
            if (!nextURL.Equals(""))
            {
                // This loop waits only when a login post was just sent, and it has no timeout.
                // Navigating to nextURL before the login page completes would cancel that pending
                // post.
                while (axWebBrowser1.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE && isLogin != false)
                {
                    Application.DoEvents();
                }
                isNicoNextURL = true;
                axWebBrowser1.Navigate(nextURL);

            }

            #endregion

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {    
        }

        /// <summary>
        /// Opens the Dailymotion top page in the embedded browser and, if the second tab is
        /// showing, switches back to the first. The USTREAM and FC2 items below follow the same
        /// pattern.
        /// </summary>
        private void dailymotionのTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Navigate(DailyTopUrl);

            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        private void uSTREAMのTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Navigate("http://www.ustream.tv/");

            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        private void fC2動画のTOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axWebBrowser1.Navigate("http://video.fc2.com/");

            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs for each document webBrowserFc2 completes. For FC2 video pages it stores the page
        /// HTML and, while FC2PayFlg is set, whether the paid-member label appears; it then clears
        /// WebBrowserFlg to end fc2cookie's wait.
        /// </summary>
        private void webBrowserFc2_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.ToString().IndexOf("video.fc2.com") > 0)
            {

                if (FC2PayFlg)
                {
                    string _strBuffer = webBrowserFc2.Document.Body.OuterHtml;

                    //有料か
                    Match mc = Regex.Match(_strBuffer, "<span class=\"c-label-103\">有料会員</span>", RegexOptions.Compiled);

                    // Group 0 is the whole match, so fc2mem holds the label markup when the page
                    // shows it and an empty string otherwise.
                    fc2mem = mc.Groups[0].ToString();
                }

                PageHtml_FC2 = webBrowserFc2.Document.Body.OuterHtml;
            }

            
            // The flag is cleared for every completed document, FC2 or not, so a wait in fc2cookie
            // can end on the first document of any kind.
            WebBrowserFlg = false;
        }

        /// <summary>
        /// With ASCII as the target, Encoding.ASCII.GetBytes turns each character outside 0–127
        /// into '?', so "aé" becomes "a?". For other target encodings, ASCII text passes through
        /// unchanged. ConvertNicoHtml2Json runs its finished payload through this with ASCII.
        /// </summary>
        public static string ConvertEncoding(string src, Encoding destEnc)
        {
            //文字列をbyte型配列に変換
            byte[] srcBytes = Encoding.ASCII.GetBytes(src);
            //文字コードを変換
            byte[] destBytes = Encoding.Convert(Encoding.ASCII, destEnc, srcBytes);
            //byte型配列を文字列に変換
            string dest = destEnc.GetString(destBytes);

            return dest;
        }

        private static string Replace(Match m)
        {
            int i = Convert.ToInt32(m.Groups["code"].Value, 16);
            return ((char)i).ToString();
        }

        /// <summary>
        /// Returns capture group 1 of the first match, or "" when nothing matches. A bare true or
        /// false is rewritten as the quoted text "yes" or "no", so "is_ssl":true} yields "yes" with
        /// its quotes. Every value extracted for the dmc payload passes through here, so booleans
        /// reach the payload in this form.
        /// </summary>
        private string GetRegexString(string src, string pattern)
        {
            Match mc = Regex.Match(src, pattern, RegexOptions.Compiled);
            string txt = mc.Groups[1].ToString();

            if (txt == "true")
            {
                txt = "\"yes\"";
            }
            else if (txt == "false")
            {
                txt = "\"no\"";
            }

            return txt;
        }

        private string ConvertNicoHtml2Json(String htmlStr)
        {

            // The '.' in the pattern does not cross line breaks and '.*' is greedy, so the capture
            // runs to the last } on the attribute's line.
            Match mc = Regex.Match(htmlStr, "data-api-data=\"({.*})", RegexOptions.Compiled);
            string txt = mc.Groups[1].ToString();
            txt = Regex.Replace(txt, @"\\u(?<code>[0-9a-fA-F]{4})",new MatchEvaluator(Replace));
            txt = HttpUtility.HtmlDecode(txt);
           
            string isPremium = GetRegexString(txt, "\"isPremium\":(.*?)(,|})");
            string recipeId = GetRegexString(txt, "\"recipe_id\":(.*?)(,|})");
            // Puts a backslash before each quote so the value can sit inside the token string;
            // "abc" becomes \"abc\".
            string recipeIdEsc = Regex.Replace(recipeId, "\"", "\\\"");
            string contentId = GetRegexString(txt, "\"content_id\":(.*?)(,|})");
            string contentIdEsc = Regex.Replace(contentId, "\"", "\\\"");
            // Patterns with plain quotes match fields of the outer JSON. Patterns written with
            // \\\", as for videoListStr5, match the copy inside the session token string, where
            // quotes appear as \", and those captures keep their backslashes.
            string videoListStr = GetRegexString(txt, "\"videos\":\\[(.*?)\\]");
            // These numbered copies fill the four src_id_to_mux entries of the hls template, and
            // all of them hold the same list.
            string videoListStr1 = videoListStr;
            string videoListStr2 = videoListStr;
            string videoListStr3 = videoListStr;
            string videoListStr5 = GetRegexString(txt, "\\\\\"videos\\\\\":\\[(.*?)\\]");            
            string audioListStr = GetRegexString(txt, "\"audios\":\\[(.*?)\\]");
            string audioListStr1 = audioListStr;
            string audioListStr2 = audioListStr;
            string audioListStr3 = audioListStr;
            string audioListStr5 =  GetRegexString(txt, "\\\\\"audios\\\\\":\\[(.*?)\\]");            
            string lifeTime = GetRegexString(txt, "\\\\\"heartbeat_lifetime\\\\\":(.*?),");
            // Takes the name of the first entry in the token's protocols list without its quotes,
            // then adds the quotes back on the next line. A missing name therefore yields "" and
            // selects the non-hls template.
            string protocolName = GetRegexString(txt, "\\\\\\\"protocols\\\\\\\":\\[{\\\\\\\"name\\\\\\\":\\\\\\\"(.*?)\\\\\\\"");
            protocolName = "\"" + protocolName + "\"";            
            string isWellKnownPort = GetRegexString(txt, "\"is_well_known_port\":(.*?)(}|,)");
            string isSsl = GetRegexString(txt, "\"is_ssl\":(.*?)(}|,)");
            string transferPreset = GetRegexString(txt, "\"transfer_presets\":\\[(.*?)\\]");
            string transferPresetEsc = Regex.Replace(transferPreset, "\"", "\\\"");
            // transferPresetEsc was computed before this fallback. With no presets,
            // transfer_preset becomes "" while the token's transfer_presets list stays [].
            if (transferPreset == "")
            {
                transferPreset = "\"\"";
            }

            string serviceId = GetRegexString(txt, "\\\\\"service_id\\\\\":(.*?)(,|})");
            // serviceId keeps its backslashes for the token copy, while serviceIdEsc drops them
            // for the plain content_auth field, so \"svc\" becomes "svc". The same pairing applies
            // to playerId and serviceUserId.
            string serviceIdEsc = serviceId.Replace("\\", "");
            string playerId = GetRegexString(txt, "\\\\\"player_id\\\\\":(.*?)(,|})");
            string playerIdEsc = playerId.Replace("\\", "");
            string serviceUserId = GetRegexString(txt, "\\\\\"service_user_id\\\\\":(.*?)(,|})");
            string serviceUserIdEsc = serviceUserId.Replace("\\", "");
            string protocolsListStr = GetRegexString(txt, "\\\\\"protocols\\\\\":\\[(.*?)\\]");          
            // movies stays empty, so the token always carries "movies":[].
            string movies = "";
            string createdTime = GetRegexString(txt, "\\\\\"created_time\\\\\":(.*?)(,|})");
            string expireTime = GetRegexString(txt, "\\\\\"expire_time\\\\\":(.*?)(,|})");
            string heartbeatLifetime = GetRegexString(txt, "\\\\\"heartbeat_lifetime\\\\\":(.*?)(,|})");
            string contentKeyTimeout = GetRegexString(txt, "\\\\\"content_key_timeout\\\\\":(.*?)(,|})");
            string priority = GetRegexString(txt, "\\\\\"priority\\\\\":(.*?)(,|})");           
            string signature = GetRegexString(txt, "\"signature\":(.*?)(,|})");          
            string authType = GetRegexString(txt, "\\\\\"auth_type\\\\\":(.*?)(,|})");
            authType = authType.Replace("\\", "");
                
            string stageContent = "";

            // The hls template repeats the lists in four mux entries and adds segment_duration
            // 5000. The other template has one entry and uses http_output_download_parameters.
            if (protocolName.IndexOf("hls") >= 0)
            {
                stageContent = "{\"session\":" +
                                "{\"recipe_id\":#RECIPE_ID#,\"content_id\":#CONTENT_ID#," +
                                "\"content_type\":\"movie\"," +
                                "\"content_src_id_sets\":" +
                                "[{\"content_src_ids\":" +
                                  "[{\"src_id_to_mux\":" +
                                    "{\"video_src_ids\":[#VIDEO_LIST_1#],\"audio_src_ids\":[#AUDIO_LIST_1#]}}," +
                                  "{\"src_id_to_mux\":" +
                                    "{\"video_src_ids\":[#VIDEO_LIST_2#],\"audio_src_ids\":[#AUDIO_LIST_2#]}}," +
                                  "{\"src_id_to_mux\":" +
                                    "{\"video_src_ids\":[#VIDEO_LIST_3#],\"audio_src_ids\":[#AUDIO_LIST_3#]}}," +
                                  "{\"src_id_to_mux\":" +
                                    "{\"video_src_ids\":[#VIDEO_LIST_4#],\"audio_src_ids\":[#AUDIO_LIST_4#]}}" +
                                "]}]," +
                                  "\"timing_constraint\":\"unlimited\"," +
                                  "\"keep_method\":{\"heartbeat\":{\"lifetime\":#LIFE_TIME#}}," +
                                  "\"protocol\":{\"name\":#PROTOCOL_NAME#,\"parameters\":{\"http_parameters\":" +
                                  "{\"parameters\":{\"hls_parameters\":{\"use_well_known_port\":#IS_WELL_KNOWN_PORT#,\"use_ssl\":#IS_SSL#" +
                                  ",\"transfer_preset\":#TRANSFER_PRESET#,\"segment_duration\":5000}}}}},\"content_uri\":\"\"," +
                                  "\"session_operation_auth\":{\"session_operation_auth_by_signature\":" +
                                  "{\"token\":\"{\\\"service_id\\\":#SERVICE_ID_WITH_ESC#" +
                                  ",\\\"player_id\\\":#PLAYER_ID_WITH_ESC#" +
                                  ",\\\"recipe_id\\\":#RECIPE_ID_WITH_ESC#" +
                                  ",\\\"service_user_id\\\":#SERVICE_USER_ID_WITH_ESC#" +
                                  ",\\\"protocols\\\":[#PROTOCOLS_WITH_ESC#]" +
                                  ",\\\"videos\\\":[#VIDEO_LIST_5_WITH_ESC#]" +
                                  ",\\\"audios\\\":[#AUDIO_LIST_5_WITH_ESC#]" +
                                  ",\\\"movies\\\":[#MOVIES_WITH_ESC#]" +
                                  ",\\\"created_time\\\":#CREATED_TIME#" +
                                  ",\\\"expire_time\\\":#EXPIRE_TIME#" +
                                  ",\\\"content_ids\\\":[#CONTENT_IDS_WITH_ESC#]" +
                                  ",\\\"heartbeat_lifetime\\\":#HEARTBEAT_LIFETIME#" +
                                  ",\\\"content_key_timeout\\\":#CONTENT_KEY_TIMEOUT#" +
                                  ",\\\"priority\\\":#PRIORITY#" +
                                  ",\\\"transfer_presets\\\":[#TRANSFER_PRESETS_WITH_ESC#]}\"" +
                                  ",\"signature\":#SIGNATURE#}}," +
                                  "\"content_auth\":{\"auth_type\":#AUTH_TYPE#,\"content_key_timeout\":#CONTENT_KEY_TIMEOUT#" +
                                  ",\"service_id\":#SERVICE_ID#" +
                                  ",\"service_user_id\":#SERVICE_USER_ID#}," +
                                  "\"client_info\":{\"player_id\":#PLAYER_ID#}," +
                                  "\"priority\":#PRIORITY#}}";
            }
            else
            {
                stageContent = "{\"session\":" +
                                "{\"recipe_id\":#RECIPE_ID#,\"content_id\":#CONTENT_ID#," +
                                "\"content_type\":\"movie\"," +
                                "\"content_src_id_sets\":" +
                                "[{\"content_src_ids\":" +
                                  "[{\"src_id_to_mux\":" +
                                    "{\"video_src_ids\":[#VIDEO_LIST_1#],\"audio_src_ids\":[#AUDIO_LIST_1#]}}" +
                                "]}]," +
                                  "\"timing_constraint\":\"unlimited\"," +
                                  "\"keep_method\":{\"heartbeat\":{\"lifetime\":#LIFE_TIME#}}," +
                                  "\"protocol\":{\"name\":#PROTOCOL_NAME#,\"parameters\":{\"http_parameters\":" +
                                  "{\"parameters\":{\"http_output_download_parameters\":{\"use_well_known_port\":#IS_WELL_KNOWN_PORT#,\"use_ssl\":#IS_SSL#" +
                                  ",\"transfer_preset\":#TRANSFER_PRESET#}}}}},\"content_uri\":\"\"," +
                                  "\"session_operation_auth\":{\"session_operation_auth_by_signature\":" +
                                  "{\"token\":\"{\\\"service_id\\\":#SERVICE_ID_WITH_ESC#" +
                                  ",\\\"player_id\\\":#PLAYER_ID_WITH_ESC#" +
                                  ",\\\"recipe_id\\\":#RECIPE_ID_WITH_ESC#" +
                                  ",\\\"service_user_id\\\":#SERVICE_USER_ID_WITH_ESC#" +
                                  ",\\\"protocols\\\":[#PROTOCOLS_WITH_ESC#]" +
                                  ",\\\"videos\\\":[#VIDEO_LIST_5_WITH_ESC#]" +
                                  ",\\\"audios\\\":[#AUDIO_LIST_5_WITH_ESC#]" +
                                  ",\\\"movies\\\":[#MOVIES_WITH_ESC#]" +
                                  ",\\\"created_time\\\":#CREATED_TIME#" +
                                  ",\\\"expire_time\\\":#EXPIRE_TIME#" +
                                  ",\\\"content_ids\\\":[#CONTENT_IDS_WITH_ESC#]" +
                                  ",\\\"heartbeat_lifetime\\\":#HEARTBEAT_LIFETIME#" +
                                  ",\\\"content_key_timeout\\\":#CONTENT_KEY_TIMEOUT#" +
                                  ",\\\"priority\\\":#PRIORITY#" +
                                  ",\\\"transfer_presets\\\":[#TRANSFER_PRESETS_WITH_ESC#]}\"" +
                                  ",\"signature\":#SIGNATURE#}}," +
                                  "\"content_auth\":{\"auth_type\":#AUTH_TYPE#,\"content_key_timeout\":#CONTENT_KEY_TIMEOUT#" +
                                  ",\"service_id\":#SERVICE_ID#" +
                                  ",\"service_user_id\":#SERVICE_USER_ID#}," +
                                  "\"client_info\":{\"player_id\":#PLAYER_ID#}," +
                                  "\"priority\":#PRIORITY#}}";
            }

            // Replace swaps every occurrence, so #CONTENT_KEY_TIMEOUT# and #PRIORITY#, which each
            // appear twice, are filled in both places. No placeholder name contains another (e.g.
            // #SERVICE_ID# and #SERVICE_ID_WITH_ESC#), so the call order does not matter. An empty
            // capture leaves its slot empty in the JSON.
            stageContent = stageContent.Replace("#RECIPE_ID#", recipeId);
            stageContent = stageContent.Replace("#CONTENT_ID#", contentId);
            stageContent = stageContent.Replace("#VIDEO_LIST_1#", videoListStr);
            stageContent = stageContent.Replace("#AUDIO_LIST_1#", audioListStr);
            stageContent = stageContent.Replace("#VIDEO_LIST_2#", videoListStr1);
            stageContent = stageContent.Replace("#AUDIO_LIST_2#", audioListStr1);
            stageContent = stageContent.Replace("#VIDEO_LIST_3#", videoListStr2);
            stageContent = stageContent.Replace("#AUDIO_LIST_3#", audioListStr2);
            stageContent = stageContent.Replace("#VIDEO_LIST_4#", videoListStr3);
            stageContent = stageContent.Replace("#AUDIO_LIST_4#", audioListStr3);
            stageContent = stageContent.Replace("#LIFE_TIME#", lifeTime);
            stageContent = stageContent.Replace("#PROTOCOL_NAME#", protocolName);
            stageContent = stageContent.Replace("#IS_WELL_KNOWN_PORT#", isWellKnownPort);
            stageContent = stageContent.Replace("#IS_SSL#", isSsl);
            stageContent = stageContent.Replace("#TRANSFER_PRESET#", transferPreset);
            stageContent = stageContent.Replace("#SERVICE_ID_WITH_ESC#", serviceId);
            stageContent = stageContent.Replace("#PLAYER_ID_WITH_ESC#", playerId);
            stageContent = stageContent.Replace("#RECIPE_ID_WITH_ESC#", recipeIdEsc);
            stageContent = stageContent.Replace("#SERVICE_USER_ID_WITH_ESC#", serviceUserId);
            stageContent = stageContent.Replace("#PROTOCOLS_WITH_ESC#", protocolsListStr);
            stageContent = stageContent.Replace("#VIDEO_LIST_5_WITH_ESC#", videoListStr5);
            stageContent = stageContent.Replace("#AUDIO_LIST_5_WITH_ESC#", audioListStr5);
            stageContent = stageContent.Replace("#MOVIES_WITH_ESC#", movies);
            stageContent = stageContent.Replace("#CREATED_TIME#", createdTime);
            stageContent = stageContent.Replace("#EXPIRE_TIME#", expireTime);
            stageContent = stageContent.Replace("#CONTENT_IDS_WITH_ESC#", contentIdEsc);
            stageContent = stageContent.Replace("#HEARTBEAT_LIFETIME#", heartbeatLifetime);
            stageContent = stageContent.Replace("#CONTENT_KEY_TIMEOUT#",  contentKeyTimeout );
            stageContent = stageContent.Replace("#PRIORITY#", priority);            
            stageContent = stageContent.Replace("#TRANSFER_PRESETS_WITH_ESC#", transferPresetEsc);
            stageContent = stageContent.Replace("#SIGNATURE#", signature);
            stageContent = stageContent.Replace("#AUTH_TYPE#", authType);            
            stageContent = stageContent.Replace("#SERVICE_ID#", serviceIdEsc);
            stageContent = stageContent.Replace("#SERVICE_USER_ID#", serviceUserIdEsc);
            stageContent = stageContent.Replace("#PLAYER_ID#", playerIdEsc);
            // Turns any remaining non-ASCII character in the payload into '?'.
            stageContent = ConvertEncoding(stageContent, Encoding.ASCII);


            return stageContent;
        }

        /// <summary>
        /// Registers a dmc session for the page and returns the URLs to fetch: one URL for a direct
        /// file, or one per segment for HLS. responseJsonFile receives the session object from the
        /// reply, the form nicoHeartBeat posts, and sessionID receives its id. cookies is attached
        /// to every request made here.
        /// </summary>
        private ArrayList GetNicoDMCDownloadURL(String pageURL,String pageSrc, ref string responseJsonFile,ref string sessionID ,ref  CookieContainer cookies )
        {

            string  reqPayload = ConvertNicoHtml2Json(pageSrc);

            #region DMCにWebアクセスして、セッション情報を登録         
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://api.dmc.nico/api/sessions?_format=json");
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";
            request.Referer = pageURL;
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/json";
            // Closing the writer completes the request body. GetResponse throws WebException on an
            // error status, and this method lets it propagate.
            StreamWriter srRequest = new StreamWriter(request.GetRequestStream());
            srRequest.Write(reqPayload);
            srRequest.Flush();
            srRequest.Close();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            string txt = sr.ReadToEnd();
            response.Close();
            #endregion


            #region  レスポンスデータを取得

            // The greedy '.*' runs to the last } on the line and leaves that brace out, so
            // {"meta":…,"data":{…}} yields {…}, the session object itself. sessionID takes the
            // first "id":"…" value in the reply.
            responseJsonFile = GetRegexString(txt, "\\\"data\\\":(.*)}");
            sessionID = GetRegexString(txt, "\\\"id\\\":\\\"(.*?)\\\"(,|})");
            string download_to = GetRegexString(txt, "\"content_uri\":\"(.*?)\"(,|})");
            download_to = download_to.Replace ("\\", "");

            #endregion

            ArrayList uriList = new ArrayList();


            #region  m3u8(ストリーミング仕様のファイル)の場合、ダウンロード中ファイル(TSファイル)のURLを探索とサーバにアクセス情報登録

            // For HLS, content_uri names master.m3u8. That file is requested first, then the
            // variant playlist 1/ts/playlist.m3u8 beside it, using the same referer and cookies.
            if (download_to.IndexOf("/hlsvod/") >= 0)
            {
                request = (HttpWebRequest)WebRequest.Create(download_to);

                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";
                request.Referer = pageURL;
                request.CookieContainer = cookies;
                request.Method = "GET";
                request.ContentType = "application/vnd.apple.mpegurl";

                response = (HttpWebResponse)request.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
                txt = sr.ReadToEnd();
                response.Close();

                // String Replace keeps any query string: …/b/master.m3u8?k=v becomes
                // …/b/1/ts/playlist.m3u8?k=v.
                string playlistUrl = download_to.Replace("master.m3u8", "1/ts/playlist.m3u8");

                request = (HttpWebRequest)WebRequest.Create(playlistUrl);
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";
                request.Referer = pageURL;
                request.CookieContainer = cookies;
                request.Method = "GET";
                request.ContentType = "application/vnd.apple.mpegurl";

                response = (HttpWebResponse)request.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
                txt = sr.ReadToEnd();
                response.Close();


                // The regex also drops everything after master.m3u8, so the same example gives the
                // base …/b/1/ts/ with no query.
                String segmentBaseUrl = Regex.Replace(download_to, "master.m3u8.*", "1/ts/");
               // Takes each digits-then-ts line up to its newline, so "12.ts?t=9\n" adds base +
               // "12.ts?t=9" to the list in playlist order.
               MatchCollection mcTsList = Regex.Matches(txt, "([0-9]+.ts.*?)\\n");
                foreach (Match mcTs in mcTsList)
                {
                    uriList.Add(segmentBaseUrl + mcTs.Value.Replace ("\n",""));
                }


            }
            #endregion
            else
            {
                // Outside HLS, the content_uri is used as the single download URL.
                uriList.Add(download_to);
            }

            return uriList;
        }

        /// <summary>
        /// Used without a login: reads the url under smileInfo in data-api-data, which is decoded
        /// the same way as in ConvertNicoHtml2Json. Backslashes are stripped to undo \/ escapes,
        /// and the result is "" when the page has no such url.
        /// </summary>
        private String GetNicoDownloadUrlForNotLogin(string htmlSrc)
        {

            Match mc = Regex.Match(htmlSrc, "data-api-data=\"({.*})", RegexOptions.Compiled);
            string txt = mc.Groups[1].ToString();
            txt = Regex.Replace(txt, @"\\u(?<code>[0-9a-fA-F]{4})", new MatchEvaluator(Replace));
            txt = HttpUtility.HtmlDecode(txt);

            return GetRegexString(txt, "smileInfo\":{.*?\"url\":\"(.*?)\"(,|})").Replace("\\","");

        }

        /// <summary>
        /// Keeps a dmc session alive by posting responseJsonFile as JSON to heartBeatURL with the
        /// same user agent, referer and cookies. The reply is read and not used, and an error
        /// status throws WebException.
        /// </summary>
        private void nicoHeartBeat(String pageURL, String heartBeatURL, String responseJsonFile, ref CookieContainer cookies)
        {

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(heartBeatURL);
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; NP06; rv:11.0) like Gecko";
            request.Referer = pageURL;
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/json";
            StreamWriter srRequest = new StreamWriter(request.GetRequestStream());
            srRequest.Write(responseJsonFile);
            srRequest.Flush();
            srRequest.Close();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            string txt = sr.ReadToEnd();
            sr.Close();
            response.Close();
        }

        private delegate void readStdOutDelegate();

        /// <summary>
        /// 変換プロセスの標準エラーを1行ずつ読み、進捗を表示する。プロセスの終了まで戻らない。
        /// time= は動画の長さ(mv_time)に対して、長さが不明なら size= (kB) を Maximum に対して使う。
        /// </summary>
        private void readStdOut()
        {
            string line;
            // ReadLine returns null once the process closes its standard error, normally when it
            // exits.
            while ((line = this.process.StandardError.ReadLine()) != null)
            {
                int value = -1;
                Match match = Regex.Match(line, "time=([0-9]+):([0-9]+):([0-9]+)");
                if (match.Success && this.mv_time > 0)
                {
                    // For example, time=00:01:30.45 gives 90 seconds, with the fraction ignored.
                    // With mv_time 180 and Maximum 100 the value is 50. The long cast keeps sec ×
                    // Maximum from overflowing int.
                    int sec = int.Parse(match.Groups[1].Value) * 3600 + int.Parse(match.Groups[2].Value) * 60 + int.Parse(match.Groups[3].Value);
                    value = (int)((long)sec * this.progressBar.Maximum / this.mv_time);
                }
                else
                {
                    // Used when mv_time is 0 or the line has no time=. The raw kB count becomes
                    // the value, so size=   2048kB gives 2048, clamped to Maximum below.
                    match = Regex.Match(line, "size=\\s*([0-9]+)kB");
                    if (match.Success)
                    {
                        value = int.Parse(match.Groups[1].Value);
                    }
                }
                if (value >= 0)
                {
                    // Invoke runs the assignment on the UI thread and waits for it. Math.Min is
                    // needed because the Value setter throws for numbers above Maximum.
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Value = Math.Min(this.progressBar.Maximum, value); });
                }
            }
            // The stream can end just before the process has fully exited, so this waits for the
            // exit itself before returning.
            this.process.WaitForExit();
        }

        /// <summary>
        /// ダウンロードを始めるボタンの有効・無効を切り替える。
        /// </summary>
        private void setGUI(bool enabled)
        {
            this.btnGetMovie.Enabled = enabled;
            this.btnGetMusic.Enabled = enabled;
        }

        private delegate void getJSResultDelegate(string html);

        /// <summary>
        /// html を画面のスレッドで webBrowserJS に読み込ませる。結果は webBrowserJS_DocumentCompleted が jsResult に入れる。
        /// </summary>
        private void GetJSResult(string html)
        {
            // BeginInvoke queues the assignment and returns at once. This can be called from a
            // worker thread, but jsResult is not ready when it returns.
            this.BeginInvoke((MethodInvoker)delegate { this.webBrowserJS.DocumentText = html; });
        }


        /// <summary>
        /// Keeps the address box in step with the browser's current location.
        /// </summary>
        private void axWebBrowser1_LocationChanged(object sender, EventArgs e)
        {
            txtURL.Text = axWebBrowser1.LocationURL;
        }

        /// <summary>
        /// Starts processDelCookie and blocks the calling thread until that process exits.
        /// </summary>
        private void DeleteDoubleClickNetCache()
        {
            processDelCookie.Start();
            processDelCookie.WaitForExit();
        }

        /// <summary>
        /// Removes the selected rows, then rewrites the whole log file from the rows that remain so
        /// the file matches the list. Each line holds the first three columns passed through
        /// MakeCell, joined with commas and written in Shift_JIS.
        /// </summary>
        private void BtnLogDelete_Click(object sender, EventArgs e)
        {
            if (listViewLog.SelectedItems.Count == 0)
            {
                return;
            }

            listViewLog.BeginUpdate();

            System.Collections.IEnumerator e1 = listViewLog.SelectedItems.GetEnumerator();

            while (e1.MoveNext())
            {
                listViewLog.Items.Remove((ListViewItem)e1.Current);
            }

            listViewLog.EndUpdate();

            // The file is deleted first so the appending writer below starts from empty.
            // File.Delete does nothing when the file does not exist.
            System.IO.File.Delete(DocPath + DOCUMENT_NAME + ".log");

             StreamWriter sw = new StreamWriter(DocPath + DOCUMENT_NAME + ".log",true, Encoding.GetEncoding("Shift_JIS"));

            for (int i = 0; i < listViewLog.Items.Count; i++)
            {
                sw.WriteLine(MakeCell(listViewLog.Items[i].SubItems[0].Text) + "," + MakeCell(listViewLog.Items[i].SubItems[1].Text) + "," + MakeCell(listViewLog.Items[i].SubItems[2].Text));
            }

            sw.Close();
        }

        /// <summary>
        /// Shown fires once, the first time the form is displayed.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {

            UpdateConnection();

        }

        /// <summary>
        /// Global mouse hook handler. It acts only while this form is active, mouseHookFlg is set
        /// and tabPage1 is the selected tab.
        /// </summary>
        private void mouseHook_MouseHooked(object sender, MouseHookedEventArgs e)
        {
            // クリックイベントが通知されてきたことの処理
            if (Form.ActiveForm == this && mouseHookFlg == true && tabControl1.SelectedTab == tabPage1)
            {
                //マウスの現在位置を取得する
                Point cp = Cursor.Position;

                //フォームを基準とした座標に変換する
                Point p = this.PointToClient(cp);

                //Y座標を取得する
                int ly = p.Y;

                //マウスの左ボタンが離されたら 
                switch (e.Message)
                {

                    case MouseMessage.LUp:

                        // p.Y is measured from the top of the form's client area, so a release
                        // within the combined height of menuStrip1 and panel2 is ignored. For
                        // example, heights 24 and 40 ignore Y up to 64.
                        if (ly <= menuStrip1.Size.Height + panel2.Size.Height)
                        {
                            return;
                        }

                        /* http://www.ustream.tv/(.*) チャンネル名*/
                        if (Regex.IsMatch(txtURL.Text, "http://www.ustream.tv/(.*)", RegexOptions.Compiled))
                        {
                            /* http://www.ustream.tv/recorded/(.*) アーカイブ*/
                            if (!Regex.IsMatch(txtURL.Text, "http://www.ustream.tv/recorded/(.*)", RegexOptions.Compiled))
                            {
                               // The key presses are deferred to timer_Tick, which runs after this
                               // click has been handled.
                               timer.Enabled = true ;
                            }
                        }

                        break;

                }
            }
           
        }

        /// <summary>
        /// Sends Shift+F10, which opens the context menu for the focused element, then the key O.
        /// It then starts LUpExitTimer to send ESC. Disabling timer means one button release
        /// triggers one run.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            SendKeys.Send("+{F10}");
            SendKeys.Send("O");

            iKeyCount = 0;

             // An LUpExitTimer from an earlier run may still exist, so it is disposed to keep just
             // one ESC sequence running.
             if (LUpExitTimer != null)
             {
                 LUpExitTimer.Dispose();
             }

             LUpExitTimer = new System.Windows.Forms.Timer();
             LUpExitTimer.Tick += new EventHandler(LUpExitTimer_Tick);
             // Ticks every 10 ms. LUpExitTimer_Tick sends one ESC per tick and stops itself once
             // iKeyCount reaches 2, which gives two ESC presses after each reset above.
             LUpExitTimer.Interval = 10;
             LUpExitTimer.Enabled = true;
             timer.Enabled = false ;
        }


        private void LUpExitTimer_Tick(object sender, EventArgs e)
        {
            //ESCを押す
            SendKeys.Send("{ESC}");
            iKeyCount++;
            if (2 <= iKeyCount)
            {
                LUpExitTimer.Enabled = false;
                LUpExitTimer.Dispose();
            }

        }

        /// <summary>
        /// A pop-up window opens in this browser instead: its URL is navigated here and the new
        /// window is cancelled.
        /// </summary>
        private void axWebBrowser1_NewWindow3(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow3Event e)
        {
            axWebBrowser1.Navigate(e.bstrUrl);
            e.cancel = true; //ポップアップウィンドウ非表示
        }

        private void スマートフォンサイズToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void axWebBrowser1_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
            if (Regex.IsMatch(e.uRL.ToString(), @"^https?://(www\.){0,1}youtube.com/watch", RegexOptions.Compiled) ||
                Regex.IsMatch(e.uRL.ToString(), @"^https?://(jp\.){0,1}youtube.com/watch", RegexOptions.Compiled))
            {
                /* youtubeはhtmlの中で飛ぶ場合、戻る対策で対処する */
                if (e.uRL.ToString() != txtURL.Text )
                {
                    axWebBrowser1.Refresh();

                    HTMLDocument htmldoc = (HTMLDocument)axWebBrowser1.Document;

                    IHTMLElement2 e2 = (IHTMLElement2)htmldoc.documentElement;
                    e2.scrollTop = 0;
                }
            }

        }


        /// <summary>
        /// On each title change, copies the document URL into the address box, but only for
        /// Dailymotion pages.
        /// </summary>
        private void axWebBrowser1_TitleChange(object sender, AxSHDocVw.DWebBrowserEvents2_TitleChangeEvent e)
        {

            HTMLDocument html = (HTMLDocument)axWebBrowser1.Document;

            if (Regex.IsMatch(((DispHTMLDocument)html).url, @"https?://(www\.){0,1}dailymotion.com", RegexOptions.Compiled))
            {
                txtURL.Text = ((DispHTMLDocument)html).url;
            }


        }

    }
}
