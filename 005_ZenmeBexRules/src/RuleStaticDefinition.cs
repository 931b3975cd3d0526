namespace ZenmeBex.Rules
{
    /// <summary>
    /// Names double as rule file names and must stay stable.
    /// </summary>
    public enum RuleContext
    {
        Login,
        BeforePrint,
        ReleaseJob,
        Print = ReleaseJob,
        Process = BeforePrint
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
        GreaterOrEqual,
        // The editor's Match covers both "is one of" (entities) and a regular expression (text).
        IsOneOf = Matches,
        Match = Matches,
        Regex = Matches,
        IsNot = Not,
        Excluded = Not,
        Greater = GreaterThan,
        Less = LessThan
    }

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
        JobTypeId,
        User = UserId,
        LoginName = Login,
        Group = GroupsId,
        GroupId = GroupsId,
        Department = DepartmentId,
        Device = DeviceId,
        Title = JobTitle,
        JobOwner = JobTitle,
        Pages = PagesNumber,
        NumberOfPages = PagesNumber,
        JobFormat = JobType,
        AllPassJob = JobType,
        AccountingAmount = Consumption,
        EstimateAmount = Estimate
    }

    /// <summary>
    /// Order and names must follow what rule files and the rule editor expect.
    /// </summary>
    public enum Actions{
        ForceBw,
        ForceDuplex,
        RejectOperation,
        PrintAll,
        RedirectToDevice,
        SavePreview,
        SendEmail,
        SendEmail2,
        Reject = RejectOperation,
        SetPrintOptionsColor = ForceBw,
        SetPrintOptionsSides = ForceDuplex,
        SendMail = SendEmail,
        SendMailFrom = SendEmail2,
        SendEmailTo = SendEmail2,
        SendEmailExtended = SendEmail2
    }
}
