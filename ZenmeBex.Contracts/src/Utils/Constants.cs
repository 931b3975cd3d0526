/*
 * Shared string key names; each value is the exact, case-sensitive text, such as "userID", rather
 * than the constant's name.
 */
namespace ZenmeBex.Contracts.Utils
{
    public class Constants
    {
        public const string UserId = "userID";
        public const string DeviceId = "deviceID";
        public const string FlowId = "flowID";
        public const string SeparationCode = "separationCode";
        public const string ParameterFile = "parameterFile";
    }
}
