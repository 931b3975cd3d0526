namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Values are stored, so new kinds go at the end to keep existing numbers unchanged.
    /// </summary>
    public enum CredentialType
    {
        Login,

        Password,

        PIN,

        Email,

        HomeFolder,

        GUID,

        GoogleDriveToken,

        DropBoxToken,

        Card,

        DefaultProject,

        DistinguishedName,

        OneDrivePersonalToken,

        OneDriveBusinessToken,

        BoxToken,

        SharepointToken,

        BadgePin,

        LegicPin,

        NaturalRfidPin,

        PinOnlyIdentifier,

        HidPin,

        Nfc,

        Mifare,

        Felica,

        Iso15693,

        Mf_plus,

        Username = Login,

        CardValue = Card,

        PasswordValue = Password,

        PersonifyingValue = PIN,

        NAME = Login,

        LOCAL_FOLDER = HomeFolder,

        CLOUD = GoogleDriveToken,

        DropBox = DropBoxToken,

        Box = BoxToken,

        OneDrive = OneDrivePersonalToken,

        OneDriveBusiness = OneDriveBusinessToken,

        SHAREPOINT_ONLINE = SharepointToken
    }
}
