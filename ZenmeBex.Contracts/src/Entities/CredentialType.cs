/*
 * Kinds of credential a user can hold, from Login (0) through UserCertificate (26) by position.
 * The later members carry explicit numbers, so their values stay fixed when earlier members are
 * reordered.
 */
namespace ZenmeBex.Contracts.Entities
{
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

        /// <summary>
        /// UserCertificate is implicitly 26, so AdLogin = 27 continues directly after it.
        /// </summary>
        UserCertificate,

        // Kinds only the web application knows.
        AdLogin = 27,

        DisplayName = 28,

        ExternalId = 29,

        /// <summary>
        /// Barcode is 30 and the next member, QuickLogin, is 32, so no member has the value 31.
        /// </summary>
        Barcode = 30,

        // The user import's own kinds (016 UserImport/UserComparer).
        QuickLogin = 32,

        PersonalNumber = 33,

        License = 34
    }
}
