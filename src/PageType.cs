namespace iTube
{
    /// <summary>
    /// ダウンロード元サイト。値は doConvert の switch と一覧のアイコン番号に使われる。
    /// </summary>
    public enum PageType
    {
        YoutubeDL = 0,
        GoogleDL = 1,
        NicoNico = 2,
        DailyDL = 4,
        UstreamDL = 5,
        FC2DL = 6,
    }
}
