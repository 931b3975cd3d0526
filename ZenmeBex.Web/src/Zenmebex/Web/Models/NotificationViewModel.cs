namespace ZenmeBex.Web.Models
{
    using Contracts.Entities;
    using Contracts.Enums;

    /// <summary>
    /// Represents a form for monitoring notifications
    /// </summary>
    public class NotificationViewModel
    {
        /// <summary>
        /// Supply thresholds start at -1, the value the new form shows for each threshold.
        /// </summary>
        public NotificationViewModel() {
            Paper = -1;
            OtherInput = -1;
            Toner = -1;
            Cartridge = -1;
            OtherSupply = -1;
        }

        /// <summary>
        /// Copies a stored notification into the form. The State bitmask is split into four
        /// checkboxes: Ok sets StateOk, Warning sets StateWarning, Critical sets StateCritical
        /// and Down sets StateDown.
        /// </summary>
        public NotificationViewModel(DeviceMonitorNotification notification)
        {
            Id = notification.Id;
            Name = notification.Name;
            Description = notification.Description;
            Recipients = notification.Recipients;
            Subject = notification.Subject;
            Body = notification.Body;
            Paper = notification.Paper;
            OtherInput = notification.OtherInput;
            Toner = notification.Toner;
            Cartridge = notification.Cartridge;
            OtherSupply = notification.OtherSupply;
            Location = notification.Location;
            StateOk = IsEnabled(notification.State, DeviceState.Ok);
            StateWarning = IsEnabled(notification.State, DeviceState.Warning);
            StateCritical = IsEnabled(notification.State, DeviceState.Critical);
            StateDown = IsEnabled(notification.State, DeviceState.Down);
        }

        /// <summary>
        /// The setter is private, so a posted form cannot set the Id through the property setter.
        /// The Id only comes from the notification constructor.
        /// </summary>
        public long Id { get; private set; }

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

        public string Location { get; set; }

        public bool StateOk { get; set; }

        public bool StateWarning { get; set; }

        public bool StateCritical { get; set; }

        public bool StateDown { get; set; }

        /// <summary>
        /// True when any bit of the flag s is also set in state.
        /// </summary>
        private static bool IsEnabled(int state, DeviceState s) {
            return (state & (int)s) != 0;
        }

        /// <summary>
        /// Builds the entity back from the form. State is rebuilt from the four checkboxes with
        /// CalculateStates.
        /// </summary>
        public DeviceMonitorNotification ToNotification() {
            return new DeviceMonitorNotification {
                Id = Id,
                Name = Name,
                Description = Description,
                Recipients = Recipients,
                Body = Body,
                Subject = Subject,
                Paper = Paper,
                OtherInput = OtherInput,
                Toner = Toner,
                Cartridge = Cartridge,
                OtherSupply = OtherSupply,
                Location = Location,
                State = this.CalculateStates(),
            };
        }

        /// <summary>
        /// Adds the DeviceState value of each checked box. With Ok=1 and Warning=2, checking both
        /// gives 3. This matches a bitwise OR only when the four values are distinct single bits,
        /// which the IsEnabled round trip relies on.
        /// </summary>
        public int CalculateStates() {
            var toreturn = 0;
            if (StateOk)
                toreturn += (int)DeviceState.Ok;
            if (StateWarning)
                toreturn += (int)DeviceState.Warning;
            if (StateCritical)
                toreturn += (int)DeviceState.Critical;
            if (StateDown)
                toreturn += (int)DeviceState.Down;
            return toreturn;
        }
    }
}
