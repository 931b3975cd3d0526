namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// Where a user's session on a device stands (AuthenticationHandshake.State).
    /// </summary>
    public enum AuthenticationState
    {
        None,
        Init,
        InProgress,
        BeforeAuthorization,
        CardAssignment,
        PrintAllPrompt,
        Authenticated,
        Failed,
        Logoff
    }
}
