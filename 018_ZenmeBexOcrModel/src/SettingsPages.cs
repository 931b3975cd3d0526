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

        // Names the OCR core (017) uses.
        FirstpageOnly = First,
        LastpageOnly = Last,
        AllPages = All,
        Favorite = Predefined,

        // Names the scan back end (001) uses.
        FirstPageOnly = First,
        FIRST_PAGE = First,
        LAST_PAGE = Last,
        CUSTOM = Predefined,
        SEPARATION_SHEET = 4
    }
}
