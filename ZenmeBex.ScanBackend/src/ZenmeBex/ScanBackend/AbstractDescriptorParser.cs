/*
 * Turns a list of scanned-job files into a Descriptor. A subclass finds and reads its descriptor
 * file and supplies a key/value parameter map. The base class then resolves user, flow and device
 * from that map through the injected services. Parse fixes the call order, so the three lookups
 * can rely on ParseParameters having run first.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend
{
    public abstract class AbstractDescriptorParser : IDescriptorParser
    {
        protected readonly IAuthenticationService AuthService;
        protected readonly IScanFlowRepository FlowRepository;
        protected readonly IDeviceRepository DeviceRepository;

        /// <summary>
        /// Set only in Parse and read by LoadId, so it stays null until a descriptor file has been
        /// found.
        /// </summary>
        protected IDictionary<string, string> Parameters { get; private set; }

        protected AbstractDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository deviceRepo)
        {
            AuthService = service;
            FlowRepository = flowRepo;
            DeviceRepository = deviceRepo;
        }

        public virtual Descriptor Parse(IEnumerable<string> files)
        {
            var descriptor = new Descriptor();

            if (FindDescriptorFile(files))
            {
                Parameters = ParseParameters();

                // This is the same dictionary instance, so ids that LoadId removes later also
                // disappear from descriptor.Parameters.
                descriptor.Parameters = Parameters;

                descriptor.User = ParseUser();
                descriptor.Flow = ParseFlow();
                descriptor.Device = ParseDevice();
            }

            // When no descriptor file is found, all four properties stay null.
            return descriptor;
        }

        protected virtual User ParseUser()
        {
            return AuthService.Login(LoadId("userID"));
        }

        protected virtual Device ParseDevice()
        {
            return DeviceRepository.Get(LoadId("deviceID"), true);
        }

        protected virtual ScanFlow ParseFlow()
        {
            return FlowRepository.Get(LoadId("flowID"));
        }

        protected abstract IDictionary<string, string> ParseParameters();

        protected abstract bool FindDescriptorFile(IEnumerable<string> files);

        /// <summary>
        /// A missing or unparsable value gives 0, e.g. "abc" yields 0. A found key is removed, so
        /// only non-id entries remain in the map.
        /// </summary>
        private long LoadId(string key)
        {
            long id = 0;

            if (Parameters.ContainsKey(key))
            {
                long.TryParse(Parameters[key], out id);
                Parameters.Remove(key);
            }

            return id;
        }
    }
}
