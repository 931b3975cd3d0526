/*
 * The message shape MessageParser frames: operation code, payload byte length and decoded text.
 */
namespace ZenmeBex.InterOp
{
    public enum PipeOperation
    {
        UnavailableServer = 0,
        DeviceList = 1,
        ClientDecision = 2,
        Handshake = 3,
        Ping = 4,
        Allocation = 5
    }

    public class PipeMessage
    {
        public PipeOperation Operation { get; set; }
        public int Length { get; set; }
        public string Data { get; set; }

        public PipeMessage()
        {
            // Starting empty lets a fresh message encode to a zero-length payload.
            this.Data = string.Empty;
        }
    }
}
