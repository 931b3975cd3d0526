/*
 * Enumerations naming the rule stages, condition operators, condition fields and rule actions.
 */
namespace ZenmeBex.Rules
{
    /// <summary>
    /// Member names become rule file names through Filename, so renaming a member leaves its
    /// existing file unread.
    /// </summary>
    public enum RuleContext
    {
        Login,
        BeforePrint,
        ReleaseJob
    }

    public enum Operator
    {
        Is,
        Not,
        GreaterThan,
        Equal,
        LessThan,
        StartsWith,
        Contains,
        Matches,
        GreaterOrEqual
    }

    /// <summary>
    /// AvailableConditions and AvailableActions offer Field and Actions values per stage.
    /// </summary>
    public enum Field
    {
        UserId,
        Login,
        GroupsId,
        DepartmentId,
        DeviceId,
        JobTitle,
        PagesNumber,
        JobType,
        Consumption,
        DestinationId,
        Estimate,
        JobFileId,
        JobTypeId
    }

    public enum Actions{
        ForceBw,
        ForceDuplex,
        RejectOperation,
        PrintAll,
        RedirectToDevice,
        SavePreview,
        SendEmail,
        SendEmail2
    }
}
