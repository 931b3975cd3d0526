/*
 * Tests SNMP monitoring against a local snmpd that serves a test printer. The constructor probes
 * it with snmpget for the printer's serial number and, when the number is missing, starts snmpd
 * with snmpd.conf and probes again. Single devices go through a MonitoringPool in Monitor, which
 * picks up the finished condition from OnMonitoringFinished after Wait. Check goes through
 * DeviceMonitoringController while the current cluster node is set to a master node. Notification
 * mail is caught by SmtpSink. xUnit builds an instance per test, so the probe runs before every
 * test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Tests.Rules;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.DeviceMonitor;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Device monitoring over SNMP against Debian's snmpd on 127.0.0.1:161, which serves the
    /// printer of snmpd.conf beside this file (started here when it does not answer).
    /// </summary>
    [Collection("Database")]
    public class DeviceMonitoringTests
    {
        public DeviceMonitoringTests()
        {
            // When snmpd already answers, nothing is started.
            if (!SnmpdAnswers())
            {
                // The path goes two folders up from the output directory into the Web folder.
                var config = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../Web/snmpd.conf"));
                // snmpd goes to the background by itself.
                Process.Start(new ProcessStartInfo("/usr/sbin/snmpd", $"-C -c {config} -Lf /tmp/snmpd-zenmebex.log -p /tmp/snmpd-zenmebex.pid udp:127.0.0.1:161") { UseShellExecute = false }).WaitForExit();
                // At most 20 probes, 250 ms apart, each with a 1 s snmpget timeout; the tests go
                // on even if snmpd never answers.
                for (var i = 0; i < 20 && !SnmpdAnswers(); i++)
                    System.Threading.Thread.Sleep(250);
            }
        }

        [Fact]
        public void AnSnmpV3PrinterIsReadWithItsUserAndKey()
        {
            // The worker is built directly from the device's SNMP settings, without a pool.
            var worker = SnmpWorkerFactory.Create(Printer("127.0.0.1", V3("zbpassword1")));

            var status = worker.DeviceStatus();

            Assert.Equal(DeviceState.Warning, status.ToDeviceState());
            Assert.Equal(new[] { "Black Toner", "Waste Toner" }, status.Supplies.Select(e => e.Name));
            Assert.Equal("Tray 1", Assert.Single(status.Trays).Name);
            Assert.Equal("ZB0123456789", worker.SerialNumber());
        }

        [Fact]
        public void AnSnmpV3PrinterRefusingTheKeyReadsAsUnknown()
        {
            // The agent answers with a Report (wrong digest), which the worker reads as no value.
            var condition = new DeviceCondition { Device = Printer("127.0.0.1", V3("wrongpassword")) };

            // No notifications and a default Config, so only the state is under test.
            var finished = Monitor(condition, new DeviceMonitorNotification[0], new Config());

            // A refused key reads as Unknown, unlike a silent agent, which reads as Timeout.
            Assert.Equal(DeviceState.Unknown, finished.State);
            Assert.Empty(finished.SnmpStatus.Supplies);
        }

        [Fact]
        public void CheckStoresTheConditionOfEachActiveDevice()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Check polls every active device; those other tests left (with addresses that
                // must not be polled) sit out this run.
                var others = db.Devices.Where(e => e.Active).ToList();
                // These devices are deactivated before Check and reactivated in the finally block.
                others.ForEach(e => e.Active = false);
                db.SaveChanges();
                // The current node is kept so the finally block can restore it.
                var node = ClusterNodeHelper.CurrentNode;
                try
                {
                    // The seeded default SNMP settings: v1, community public.
                    var device = Printer("127.0.0.1", db.SnmpConfigs.Find(1L));
                    new DeviceRepository(db).Update(device);
                    ClusterNodeHelper.CurrentNode = new ClusterNode { Master = true };
                    var controller = new DeviceMonitoringController(new DeviceConditionRepository(db), new DeviceRepository(db),
                        new DeviceMonitorNotificationRepository(db), new Config(), null);

                    var result = Assert.IsType<JsonResult>(controller.Check());

                    Assert.Equal("{ Message = OK }", result.Data.ToString());
                    var condition = db.DeviceConditions.Single(e => e.Device.Id == device.Id);
                    Assert.Equal(DeviceState.Warning, condition.State);
                    // LastCheck must fall within the last minute, so it was written by this Check.
                    Assert.True(condition.LastCheck > DateTime.Now.AddMinutes(-1));
                    // The stored condition is the JSON of an MfpStatus.
                    var status = Newtonsoft.Json.JsonConvert.DeserializeObject<MfpStatus>(condition.Condition);
                    Assert.Equal("ZB test printer", status.Name);
                    Assert.Equal(DeviceSnmpStatus.Warning, status.DeviceStatus);
                    Assert.Equal(PrinterStatus.Idle, status.PrinterStatus);
                    // Only the automatic tray is reported; the bypass is manual feed.
                    var tray = Assert.Single(status.Trays);
                    // MediaName gives the tray's paper size, and Available is a percentage.
                    Assert.Equal("Tray 1 (A4): 50%", $"{tray.Name} ({tray.MediaName()}): {tray.Available}%");
                    Assert.Equal(new[] { "Black Toner Black Toner 15", "Waste Toner Undefined OtherSupply 40" },
                        status.Supplies.Select(e => $"{e.Name} {e.Color} {e.ToFilter()} {e.Available}"));
                    var alert = Assert.Single(status.Alerts);
                    Assert.Equal("Warning Trained 1101 Toner low", $"{alert.Severity} {alert.TrainingLevel} {alert.Location} {alert.Description}");
                }
                finally
                {
                    ClusterNodeHelper.CurrentNode = node;
                    others.ForEach(e => e.Active = true);
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public void ADeviceThatDoesNotAnswerIsMarkedAsTimedOut()
        {
            // Nothing listens on 127.0.0.2:161.
            var condition = new DeviceCondition { Device = Printer("127.0.0.2", new SnmpConfig { Version = SnmpVersions.v2c, GetCommunity = "public" }) };

            var finished = Monitor(condition, new DeviceMonitorNotification[0], new Config());

            Assert.Equal(DeviceState.Timeout, finished.State);
        }

        [Fact]
        public void ASupplyFallingBelowItsThresholdIsMailed()
        {
            // The last check saw the black toner at 30%; now it is at 15%, below the threshold 20.
            var last = new MfpStatus("127.0.0.1") { DeviceStatus = DeviceSnmpStatus.Warning };
            last.Supplies.Add(new Supply { Name = "Black Toner", Type = SupplyType.Toner, Capacity = 100, Current = 30 });
            var condition = new DeviceCondition
            {
                Device = Printer("127.0.0.1", new SnmpConfig { Version = SnmpVersions.v2c, GetCommunity = "public" }),
                State = DeviceState.Warning,
                Condition = Newtonsoft.Json.JsonConvert.SerializeObject(last)
            };
            // The Subject and Body placeholders are filled with the device name, its state and the
            // violations, as the assertions below show; the toner notification sets Paper to -1
            // and the paper one sets Toner to -1.
            var toner = new DeviceMonitorNotification { Toner = 20, Paper = -1, Recipients = "admin@example.com", Subject = "[device_name]", Body = "[device_state]: [violations]" };
            var paper = new DeviceMonitorNotification { Toner = -1, Paper = 60, Recipients = "admin@example.com", Subject = "paper", Body = "[violations]" };

            using (var sink = new SmtpSink())
            {
                Monitor(condition, new[] { paper, toner }, new Config { Mail = new MailConfig { Server = "127.0.0.1", Port = sink.Port, Sender = "zenmebex@example.com" } });

                // Waits up to 10 seconds for the sink to receive a message.
                Assert.True(sink.Message.Wait(10000));
                Assert.Contains("Subject: Office printer", sink.Message.Result);
                Assert.Contains("Warning: Toner (Black Toner): 30% -> 15%", sink.Message.Result);
            }
        }

        /// <summary>
        /// Runs one condition through a new MonitoringPool. The handler is attached before Add so
        /// that the finish is not missed; the method returns null if the event never fires.
        /// </summary>
        private static DeviceCondition Monitor(DeviceCondition condition, IEnumerable<DeviceMonitorNotification> notifications, Config config)
        {
            DeviceCondition finished = null;
            var pool = new MonitoringPool(config);
            pool.OnMonitoringFinished += e => finished = e;
            pool.Add(condition, notifications);
            pool.Wait();
            return finished;
        }

        private static Device Printer(string ip, SnmpConfig snmp)
        {
            return new Device { Name = "Office printer", Ip = ip, Vendor = Vendors.Xerox, Location = "Office", Active = true, SnmpConfig = snmp };
        }

        private static SnmpConfig V3(string secret)
        {
            // SNMP v3 with user zbuser and SHA1 authentication using the given secret.
            return new SnmpConfig { Version = SnmpVersions.v3, SecurityName = "zbuser", Hash = AuthenticationHash.SHA1, AuthenticationSecret = secret };
        }

        private static bool SnmpdAnswers()
        {
            // Asks with v2c and community public, a 1 s timeout, no retries and value-only output,
            // for one OID whose value on the test printer holds its serial number.
            var start = new ProcessStartInfo("snmpget", "-v2c -c public -t 1 -r 0 -Ov 127.0.0.1 1.3.6.1.2.1.43.5.1.1.17.1") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // The agent counts as answering only when the output contains the test printer's
                // serial number.
                return output.Contains("ZB0123456789");
            }
        }
    }
}
