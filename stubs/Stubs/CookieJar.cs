// Stands in for WinINet's cookie store, which Internet Explorer's WebBrowser control shares with
// its host process: a cookie-jar file that the AxWebBrowser stand-in reads before every request
// and writes after every response that sets cookies, and that the InternetGetCookieEx stand-in
// reads. File: $WININET_COOKIES, default $HOME/.wininet/cookies.txt; one cookie a line,
// "domain<TAB>path<TAB>name<TAB>value", domain without a leading dot.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace AxSHDocVw
{
    internal static class CookieJar
    {
        private const int Domain = 0, Path = 1, Name = 2, Value = 3;

        private static string FilePath
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("WININET_COOKIES");
                if (!string.IsNullOrEmpty(file))
                {
                    return file;
                }
                string home = Environment.GetEnvironmentVariable("HOME");
                if (string.IsNullOrEmpty(home))
                {
                    home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                }
                return System.IO.Path.Combine(System.IO.Path.Combine(home, ".wininet"), "cookies.txt");
            }
        }

        /// <summary>The Cookie request header for uri: "name=value; name=value", longest path first.</summary>
        public static string Header(Uri uri)
        {
            string host = uri.Host.ToLowerInvariant();
            var matches = new List<string[]>();
            foreach (string[] c in Read())
            {
                if ((host == c[Domain] || host.EndsWith("." + c[Domain], StringComparison.Ordinal))
                    && uri.AbsolutePath.StartsWith(c[Path], StringComparison.Ordinal))
                {
                    matches.Add(c);
                }
            }
            matches.Sort((a, b) => b[Path].Length.CompareTo(a[Path].Length));
            var header = new StringBuilder();
            foreach (string[] c in matches)
            {
                header.Append(header.Length == 0 ? "" : "; ").Append(c[Name]).Append('=').Append(c[Value]);
            }
            return header.ToString();
        }

        /// <summary>Applies a response's Set-Cookie values (null when it set none) to the jar.</summary>
        public static void Store(Uri uri, string[] setCookies)
        {
            if (setCookies == null || setCookies.Length == 0)
            {
                return;
            }
            List<string[]> jar = Read();
            // Mono splits the header at every comma, also inside "Expires=Thu, 01 Jan ...": join
            // the pieces again and split only where a comma starts a new "name=".
            foreach (string setCookie in Regex.Split(string.Join(",", setCookies), @",(?=\s*[^=;,\s]+=)"))
            {
                bool expired;
                string[] cookie = Parse(uri, setCookie, out expired);
                if (cookie == null)
                {
                    continue;
                }
                jar.RemoveAll(c => c[Domain] == cookie[Domain] && c[Path] == cookie[Path] && c[Name] == cookie[Name]);
                if (!expired)
                {
                    jar.Add(cookie);
                }
            }
            var text = new StringBuilder();
            foreach (string[] c in jar)
            {
                text.Append(string.Join("\t", c)).Append('\n');
            }
            string file = FilePath;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            // Written aside and renamed into place, so that InternetGetCookieEx, which the program
            // also calls from its download thread, never reads a half-written jar.
            File.WriteAllText(file + ".new", text.ToString(), new UTF8Encoding(false));
            if (File.Exists(file))
            {
                File.Replace(file + ".new", file, null);
            }
            else
            {
                File.Move(file + ".new", file);
            }
        }

        private static List<string[]> Read()
        {
            var jar = new List<string[]>();
            string file = FilePath;
            if (!File.Exists(file))
            {
                return jar;
            }
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] c = line.TrimEnd('\r').Split('\t');
                if (c.Length == 4 && c[Domain].Length > 0 && c[Name].Length > 0)
                {
                    jar.Add(c);
                }
            }
            return jar;
        }

        /// <summary>
        /// One Set-Cookie value as a jar line, or null when it is malformed or names a domain the
        /// host does not belong to. expired is true for a deletion (Max-Age &lt;= 0 or a past Expires).
        /// </summary>
        private static string[] Parse(Uri uri, string setCookie, out bool expired)
        {
            expired = false;
            string[] parts = setCookie.Split(';');
            int eq = parts[0].IndexOf('=');
            if (eq <= 0)
            {
                return null;
            }
            string host = uri.Host.ToLowerInvariant();
            string name = parts[0].Substring(0, eq).Trim();
            string value = parts[0].Substring(eq + 1).Trim();
            string domain = host;
            string path = null;
            bool? maxAgeExpired = null, expiresExpired = null;
            for (int i = 1; i < parts.Length; i++)
            {
                int at = parts[i].IndexOf('=');
                string key = (at < 0 ? parts[i] : parts[i].Substring(0, at)).Trim().ToLowerInvariant();
                string arg = at < 0 ? "" : parts[i].Substring(at + 1).Trim();
                int seconds;
                DateTime expires;
                if (key == "domain" && arg.TrimStart('.').Length > 0)
                {
                    domain = arg.TrimStart('.').ToLowerInvariant();
                    if (host != domain && !host.EndsWith("." + domain, StringComparison.Ordinal))
                    {
                        return null;
                    }
                }
                else if (key == "path" && arg.StartsWith("/", StringComparison.Ordinal))
                {
                    path = arg;
                }
                else if (key == "max-age" && int.TryParse(arg, out seconds))
                {
                    maxAgeExpired = seconds <= 0;
                }
                else if (key == "expires" && TryParseDate(arg, out expires))
                {
                    expiresExpired = expires <= DateTime.UtcNow;
                }
            }
            if (path == null)
            {
                // RFC 6265 default path: the request path up to its last '/'.
                int slash = uri.AbsolutePath.LastIndexOf('/');
                path = slash <= 0 ? "/" : uri.AbsolutePath.Substring(0, slash);
            }
            if (name.IndexOfAny(new[] { '\t', '\n', '\r' }) >= 0 || value.IndexOfAny(new[] { '\t', '\n', '\r' }) >= 0)
            {
                return null;
            }
            expired = maxAgeExpired ?? expiresExpired ?? false;
            return new[] { domain, path, name, value };
        }

        private static bool TryParseDate(string text, out DateTime date)
        {
            // "Thu, 01-Jan-1970 00:00:00 GMT" (Netscape style) reads like the RFC 1123 form.
            text = Regex.Replace(text, @"(\d)-([A-Za-z]{3})-(\d)", "$1 $2 $3");
            return DateTime.TryParse(text, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date);
        }
    }
}
