/*
 * Data entity for a device-monitor notification: recipients, subject and body text, integer
 * settings for paper, other input, toner, cartridge, other supply and state, and a location.
 */
namespace ZenmeBex.Contracts.Entities {
	public class DeviceMonitorNotification:IBaseEntity {
		public long Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

		public string Recipients { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }

		public int Paper { get; set; }
		public int OtherInput { get; set; }
		public int Toner { get; set; }
		public int Cartridge { get; set; }
		public int OtherSupply { get; set; }
		public int State { get; set; }
		public string Location { get; set; }
	}
}
