using System;
using System.IO;
using System.Text;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Tests.Ipp
{
    /// <summary>
    /// A device whose IPP address is given (a CUPS queue or a local test printer) rather than the
    /// device's own /ipp path.
    /// </summary>
    internal sealed class TestPrinter : Device
    {
        private readonly string _ippUri;

        public TestPrinter(string ippUri, Vendors vendor = Vendors.HewlettPackard)
        {
            _ippUri = ippUri;
            Ip = "127.0.0.1";
            Vendor = vendor;
        }

        public override string IppUri()
        {
            return _ippUri;
        }
    }

    /// <summary>
    /// Copies of small jobs written to temporary files; the files are deleted on Dispose.
    /// </summary>
    internal sealed class TestJobs : IDisposable
    {
        public static readonly string Uel = "\u001b%-12345X";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zb-ipp-" + Guid.NewGuid().ToString("N"));

        public TestJobs()
        {
            Directory.CreateDirectory(_dir);
        }

        public Copy Copy(string data, Device device, Pdl pdl = Pdl.Unknown)
        {
            return Copy(Latin1.GetBytes(data), device, pdl);
        }

        public Copy Copy(byte[] data, Device device, Pdl pdl = Pdl.Unknown)
        {
            var file = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".job");
            File.WriteAllBytes(file, data);
            var user = new User(7, "Jan", "Novak");
            user.Credentials.Add(new Credential(CredentialType.Login, "jnovak"));
            return new Copy
            {
                Device = device,
                User = user,
                Job = new Job { Title = "Report", DataFile = file, Pdl = pdl }
            };
        }

        public static Encoding Latin1 => Encoding.GetEncoding("iso-8859-1");

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }
    }
}
