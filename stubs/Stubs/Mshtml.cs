// Stands in for the mshtml interop assembly (Internet Explorer's HTML document object model):
// only the interfaces and members the program uses. AxWebBrowser.Document returns an object
// that implements them.
namespace mshtml
{
    /// <summary>The dispatch view of a document.</summary>
    public interface DispHTMLDocument
    {
        IHTMLElement body { get; }
        string url { get; }
        IHTMLElement documentElement { get; }
    }

    /// <summary>The document as the interop assembly's coclass interface presents it.</summary>
    public interface HTMLDocument : DispHTMLDocument
    {
    }

    public interface IHTMLElement
    {
        string innerHTML { get; }
    }

    public interface IHTMLElement2
    {
        int scrollTop { get; set; }
    }
}
