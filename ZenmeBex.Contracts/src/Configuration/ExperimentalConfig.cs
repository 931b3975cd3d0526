/*
 * Has no settings; each new Config creates one for Experimental.
 */
namespace ZenmeBex.Contracts.Configuration
{
    public class ExperimentalConfig
    {
    }
}
