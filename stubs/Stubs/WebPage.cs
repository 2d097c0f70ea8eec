// Stands in for the MSHTML document that Internet Explorer's WebBrowser control loads: the page
// the AxWebBrowser stand-in fetched, as an mshtml.HTMLDocument / DispHTMLDocument, plus the
// plain-text rendering the control shows instead of a rendered page.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace AxSHDocVw
{
    internal sealed class WebPage : mshtml.HTMLDocument
    {
        private const RegexOptions Html = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        public static readonly WebPage Blank = new WebPage("about:blank", "");

        private readonly WebElement bodyElement;
        private readonly WebElement rootElement;

        public WebPage(string url, string html)
        {
            this.url = url;
            Match title = Regex.Match(html, @"<title\b[^>]*>(.*?)</title\s*>", Html);
            Title = title.Success ? Regex.Replace(WebUtility.HtmlDecode(title.Groups[1].Value), @"\s+", " ").Trim() : "";
            Match body = Regex.Match(html, @"<body\b[^>]*>(.*?)(</body\s*>|$)", Html);
            bodyElement = new WebElement(body.Success ? body.Groups[1].Value : html);
            rootElement = new WebElement(html);
            Text = ToText(html);
        }

        public mshtml.IHTMLElement body { get { return bodyElement; } }

        public string url { get; private set; }

        public mshtml.IHTMLElement documentElement { get { return rootElement; } }

        /// <summary>The page's title, "" when it has none.</summary>
        public string Title { get; private set; }

        /// <summary>The title, then the page's text with tags stripped and links as "text &lt;url&gt;".</summary>
        public string Text { get; private set; }

        /// <summary>The page shown when a navigation fails.</summary>
        public static WebPage Error(string url, string message)
        {
            return new WebPage(url, "<html><head><title>ページを表示できません</title></head><body><p>ページを表示できません</p><p>"
                + WebUtility.HtmlEncode(url) + "</p><p>" + WebUtility.HtmlEncode(message) + "</p></body></html>");
        }

        private string ToText(string html)
        {
            Uri page;
            Uri.TryCreate(url, UriKind.Absolute, out page);
            string text = Regex.Replace(html, @"<(script|style|head|noscript)\b.*?</\1\s*>|<!--.*?-->", " ", Html);
            text = Regex.Replace(text, @"<a\b[^>]*?\bhref\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)[^>]*>(.*?)</a\s*>", m =>
            {
                string href = WebUtility.HtmlDecode(m.Groups[1].Value.Trim('"', '\''));
                Uri target;
                if (page != null && Uri.TryCreate(page, href, out target))
                {
                    href = target.AbsoluteUri;
                }
                return m.Groups[2].Value + " &lt;" + WebUtility.HtmlEncode(href) + "&gt;";
            }, Html);
            text = Regex.Replace(text, @"<(br|/?p|/?div|/?li|/?tr|/?h\d|/?ul|/?ol|/?table|/?form|/?pre)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, @"<[^>]*>", ""));
            var lines = new StringBuilder(Title.Length > 0 ? Title + "\r\n\r\n" : "");
            foreach (string line in text.Split('\n'))
            {
                string trimmed = Regex.Replace(line, @"[\s\u00a0]+", " ").Trim();
                if (trimmed.Length > 0)
                {
                    lines.Append(trimmed).Append("\r\n");
                }
            }
            return lines.ToString();
        }
    }

    /// <summary>An element of a WebPage: its inner HTML, and a scroll position that can be set.</summary>
    internal sealed class WebElement : mshtml.IHTMLElement, mshtml.IHTMLElement2
    {
        public WebElement(string innerHTML)
        {
            this.innerHTML = innerHTML;
        }

        public string innerHTML { get; private set; }

        public int scrollTop { get; set; }
    }
}
