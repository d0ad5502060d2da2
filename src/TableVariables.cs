namespace WordExportPlugin
{
    /// <summary>
    /// The tables that can stand at a bookmark. Each value is an index into Word's
    /// TableCommandTextList, so the values run from 0 without gaps.
    /// </summary>
    public enum TableVariables
    {
        Client,
        Project,
        TaskCat,
        Task
    }
}
