/*
 * Holds the node settings with FixedIp starting true; ToLpdConfiguration uses Ip and LpdPort only
 * when Ip is set, and otherwise returns LpdConfiguration.Default.
 */
using NLog;
using ZenmeBex.Lpd;

namespace ZenmeBex.PrintingNode
{
	internal class PrintNodeConfiguration
	{
		public string Ip { get; set; }
		public bool FixedIp { get; set; }
		public int LpdPort { get; set; }
		public int WebPort { get; set; }
		public string ZenmeBexUrl { get; set; }
		public bool UsePublicIp { get; set; }

		public string ClusterNodes { get; set; }

		public PrintNodeConfiguration()
		{
			FixedIp = true;
		}

		public LpdConfiguration ToLpdConfiguration()
		{
			if (!string.IsNullOrEmpty(Ip))
			{
				return new LpdConfiguration
				{
					Ip = Ip,
					Port = LpdPort
				};
			}
			return LpdConfiguration.Default;
		}

	}
}
