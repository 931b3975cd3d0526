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
        Predefined
    }
}
