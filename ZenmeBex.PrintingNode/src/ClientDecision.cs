/*
 * Holds a client's answer: whether to release a job, and where.
 */
namespace ZenmeBex.PrintingNode
{
	internal class ClientDecision
	{
		public bool Release { get;  set; }
		public string Ip { get;  set; }
	}
}
