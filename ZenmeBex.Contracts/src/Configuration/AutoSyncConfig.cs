/*
 * Has no settings; each new Config creates one for AutoSync.
 */
namespace ZenmeBex.Contracts.Configuration
{
    public class AutoSyncConfig
    {
    }
}
