namespace ZenmeBex.Web.Areas.Mfp.Models
{
    /// <summary>
    /// The file operation a Xerox device asks for in its scan-to-web upload request
    /// (XeroxUploadViewModel.TheOperation).
    /// </summary>
    public enum OperationType
    {
        ListDir,
        GetFile,
        PutFile,
        DeleteFile,
        MakeDir,
        RemoveDir,
        DeleteDirContents
    }
}
