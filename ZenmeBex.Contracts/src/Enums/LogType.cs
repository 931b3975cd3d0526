/*
 * Log origins: Web is 0 and Service is 1.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum LogType
    {
        Web,

        Service
    }
}
