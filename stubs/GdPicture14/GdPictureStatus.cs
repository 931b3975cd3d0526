// Stand-in for GdPicture14: the status every call reports.
namespace GdPicture14
{
    public enum GdPictureStatus
    {
        OK,
        Aborted,
        GenericError,
        InvalidParameter
    }
}
