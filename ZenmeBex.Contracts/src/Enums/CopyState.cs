/*
 * Copy states; Canceled is explicitly 4, right after Deleted (3).
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum CopyState
    {
        Printing,

        Printed,

        Error,

        Deleted,

        Canceled = 4
    }
}
