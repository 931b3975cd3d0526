namespace ZenmeBex.Web.License
{
    /// <summary>
    /// What a request to the license server asks for.
    /// </summary>
    public enum ActivationRequestType
    {
        Activation,
        Refresh,
        Deactivation
    }
}
