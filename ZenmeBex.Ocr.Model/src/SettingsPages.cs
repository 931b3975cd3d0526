namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Predefined means the accompanying PageNumbers list is used.
    /// </summary>
    public enum SettingsPages
    {
        First,
        Last,
        All,
        Predefined,

        // The separation sheet of the scan back end (001).
        SEPARATION_SHEET = 4
    }
}
