/*
 * Counts the stored devices by license type and the enabled scan flows, then asks the current
 * license whether those counts fit. On a mismatch it sends a summary of the license values and the
 * counts to the license server. Any error is logged as a warning and is not rethrown.
 */
using System;
using System.Linq;
using NLog;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Tasks
{
    public class IntegrityCheck
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public void Run()
        {
            // Next(3) returns 0, 1 or 2, so the check continues only on 0.
            if(new Random().Next(3) > 0)
                return; // 33% chance to run; 1/3rd of nodes

            using (var db = new ZenmeBexDbContext())
            {
                try
                {

                    var deviceRepository = new DeviceRepository(db);
                    var scanRepository = new ScanFlowRepository(db);
                    // The device list is loaded into memory once, so that all four license counts
                    // come from the same snapshot.
                    var storableDevices = deviceRepository.All(true).ToList();
                    var fullDevices = storableDevices.Count(e => e.License == MfpLicense.Full);
                    var captureDevices = storableDevices.Count(e => e.License == MfpLicense.Capture);
                    var printDevices = storableDevices.Count(e => e.License == MfpLicense.Print);
                    var movexDevices = storableDevices.Count(e => e.License == MfpLicense.NetworkDevice);
                    // Only enabled flows count, and ScanFolder flows are left out.
                    var scanFlows = scanRepository.All().Count(e => e.Enabled && e.Type != Contracts.Entities.FlowType.ScanFolder); // root folder does not count

                    var info = StaticHolder.License;

                    if (!StaticHolder.License.CheckLicenseIntegrity(fullDevices, captureDevices, printDevices, scanFlows, movexDevices))
                    {
                        // Puts the license's Full, Capture, Print and InputSource values next to
                        // the full, capture and print device counts and the scan-flow count.
                        var debug = string.Format("Integrity check {0}#{1}#{2}#{3} vs {4}#{5}#{6}#{7}", info.Full, info.Capture, info.Print, info.InputSource, fullDevices, captureDevices, printDevices, scanFlows);
                        LicenseServerHelper.NotifyIntegrity(info.Number, debug);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in counting, checking and notifying alike, so Run returns
                    // normally to its caller.
                    _log.Warn(ex, "Error during integrity check.");
                }
            }
        }
    }
}
