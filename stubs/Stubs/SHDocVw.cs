// Stands in for the SHDocVw interop assembly of Internet Explorer's WebBrowser control:
// only the two enums the program reads.
namespace SHDocVw
{
    /// <summary>The control's document load states.</summary>
    public enum tagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_LOADED = 2,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4,
    }

    /// <summary>The command ids that CommandStateChange reports.</summary>
    public enum CSC
    {
        CSC_UPDATECOMMANDS = -1,
        CSC_NAVIGATEFORWARD = 1,
        CSC_NAVIGATEBACK = 2,
    }
}
