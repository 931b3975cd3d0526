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

        CertificateSerialNumber,

        UserCertificate,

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

        SHAREPOINT_ONLINE = SharepointToken,

        // Names the web application (016) uses; each alias keeps the value of the kind it names.
        SerialNumber = Login,

        Guid = GUID,

        SamAccountName = GUID,

        ActiveDirectory = GUID,

        Domain = GUID,

        ExternalAdLogin = GUID,

        UserName = Login,

        USERNAME = Login,

        DomainLogin = Login,

        Alias = Login,

        Pin = PIN,

        PinCode = PIN,

        Mail = Email,

        GoogleGlobalId = DistinguishedName,

        IButton = Card,

        DefaultBillingProject = DefaultProject,

        ProjectCode = DefaultProject,

        Project = DefaultProject,

        BillingCode = DefaultProject,

        GoogleDrive = GoogleDriveToken,

        Dropbox = DropBoxToken,

        OneDriveForBusiness = OneDriveBusinessToken,

        SharepointOnline = SharepointToken,

        Sharepoint = SharepointToken,

        MifareId = Mifare,

        NfcTag = Nfc,

        Rfid = Card,

        PrivateDesktop = Login,

        // Kinds only the web application knows.
        AdLogin = 27,

        DisplayName = 28,

        ExternalId = 29,

        Barcode = 30,

        Ean = Barcode,
        Unknown = 31,

        // Names the Xerox accounting (016 Helpers/XeroxValidation, Xerox/XmlStructs) uses.
        User = Login,

        Luid = PIN
    }
}
