/*
 * Queries and updates one device over SNMPv3 through SnmpSharpNet. The constructor runs engine
 * discovery against the device's IP first. Only after that does it fill the shared
 * SecureAgentParameters with the authentication, security name and privacy settings from the
 * device's SnmpConfig. Every later Read, Walk and Set sends its PDU through the same UdpTarget
 * with those parameters. A failed discovery leaves target null, which ConnectToDevice reports as
 * no connection, and request failures are logged and turned into empty results rather than thrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using NLog;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using SnmpSharpNet;
using SnmpConstants = SnmpSharpNet.SnmpConstants;

namespace ZenmeBex.Web.DeviceMonitor
{
    public class Snmp3Worker : BaseSnmpWorker, ISnmpWorker, IDisposable
    {
        private readonly SnmpConfig _config;
        private Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set to null when discovery fails or throws; ConnectToDevice and Dispose both test it.
        /// </summary>
        private UdpTarget target;
        /// <summary>
        /// Passed to Discovery before any credentials are set, then completed with the configured
        /// security settings and reused by every request.
        /// </summary>
        private SecureAgentParameters param;

        public Snmp3Worker(Device device)
        {
            // Result is filled before anything can fail, so a worker whose discovery fails still
            // carries the device's IP and name.
            Result = new MfpStatus(device.Ip) { Name = device.Name, Id = 1 };
            _config = device.SnmpConfig;
            // IPAddress.Parse throws on a string that is not an IP address; this sits outside the
            // try, so the constructor itself throws.
            target = new UdpTarget(IPAddress.Parse(device.Ip));
            param = new SecureAgentParameters();


            try
            {
                // Discovery runs with the parameters still unset; on false the worker drops its
                // target and skips the security setup below.
                if (!target.Discovery(param))
                {
                    _log.Error("Discovery failed of {0}. Unable to continue...", device.Ip);
                    target.Close();
                    target = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                // On an exception target is closed and set to null, so ConnectToDevice reports
                // no connection.
                _log.Error(ex, "Error during discovering SNMPv3 for " + device.Ip + ": " + ex.Message);
                target.Close();
                target = null;
                return;
            }

            // Any hash other than None and MD5 is sent as SHA1, so AuthenticationHash.SHA1 or any
            // other value ends in AuthenticationDigests.SHA1.
            if (_config.Hash != AuthenticationHash.None)
            {
                param.Authentication = _config.Hash == AuthenticationHash.MD5
                    ? AuthenticationDigests.MD5
                    : AuthenticationDigests.SHA1;
                param.AuthenticationSecret.Set(_config.AuthenticationSecret);
            }
            else
            {
                param.Authentication = AuthenticationDigests.None;
            }
            // A null or empty security name leaves the parameter unset.
            if (!string.IsNullOrEmpty(_config.SecurityName))
            {
                param.SecurityName.Set(_config.SecurityName);
            }
            // Algorithms other than DES and the three AES sizes fall through to TripleDES;
            // ContextName is only applied when privacy is on.
            if (_config.Algorithm != PrivacyAlgorithm.None)
            {
                switch (_config.Algorithm)
                {
                    case PrivacyAlgorithm.DES:
                        param.Privacy = PrivacyProtocols.DES;
                        break;
                    case PrivacyAlgorithm.AES128:
                        param.Privacy = PrivacyProtocols.AES128;
                        break;
                    case PrivacyAlgorithm.AES192:
                        param.Privacy = PrivacyProtocols.AES192;
                        break;
                    case PrivacyAlgorithm.AES256:
                        param.Privacy = PrivacyProtocols.AES256;
                        break;
                    default:
                        param.Privacy = PrivacyProtocols.TripleDES;
                        break;
                }
                param.PrivacySecret.Set(_config.PrivacySecret);
                if (!string.IsNullOrEmpty(_config.ContextName))
                {
                    param.ContextName.Set(_config.ContextName);
                }
            }
            else
            {
                param.Privacy = PrivacyProtocols.None;
            }

            // Sets the reportable flag so the agent can answer with Report PDUs, which Read and
            // Set pass to SNMPV3ReportError for logging.
            param.Reportable = true;
        }


        /// <summary>
        /// True once discovery succeeded; a null target means the constructor gave up.
        /// </summary>
        protected override bool ConnectToDevice()
        {
            return target != null;
        }

        /// <summary>
        /// Sends one Get for oid and returns the value of the response binding whose Oid text
        /// equals oid exactly. It returns null when no packet comes back, when the reply is not a
        /// Response (the report is then logged), when no binding matches, or when the request
        /// throws.
        /// </summary>
        public override AsnType Read(string oid)
        {
            AsnType result = null;
            var pdu = new Pdu();
            pdu.Type = PduType.Get;
            pdu.VbList.Add(oid);

            SnmpV3Packet packet;
            try
            {
                packet = (SnmpV3Packet) target.Request(pdu, param);
                if (packet != null)
                {
                    if (packet.Pdu.Type == PduType.Response)
                    {
                        result = packet.Pdu.VbList.FirstOrDefault(e => e.Oid.ToString() == oid)?.Value;
                    }
                    else
                    {
                        _log.Warn("Error while reading SNMP: {0}", SNMPV3ReportError.TranslateError(packet));
                    }
                }
            }
            catch (Exception ex)
            {
                packet = null;
                _log.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Walks the subtree under oid with repeated GetBulk requests, each starting at the last
        /// Oid received. It stops on an error status, a missing reply, a binding outside the
        /// subtree or an endOfMibView value. The bindings collected so far are returned even when
        /// an exception ends the loop.
        /// </summary>
        public override Dictionary<Oid, AsnType> Walk(string oid)
        {
            var result = new Dictionary<Oid, AsnType>();
            var pdu = new Pdu(PduType.GetBulk);
            // With NonRepeaters 0 the single binding repeats, so each reply lists up to 50
            // successors of oidMove.
            pdu.NonRepeaters = 0;
            pdu.MaxRepetitions = 50;

            SnmpV3Packet packet;
            Oid oidRoot = new Oid(oid);
            Oid oidMove = (Oid)oidRoot.Clone();
            try
            {
                while (oidMove != null)
                {
                    // A nonzero request id is bumped before each follow-up request so it differs
                    // from the previous one.
                    if (pdu.RequestId != 0)
                    {
                        pdu.RequestId += 1;
                    }
                    pdu.VbList.Clear();
                    pdu.VbList.Add(oidMove);
                    packet = (SnmpV3Packet) target.Request(pdu, param);
                    if (packet != null)
                    {
                        if (packet.Pdu.ErrorStatus != 0)
                        {
                            _log.Error("Error in SNMP reply. Error {0} index {1}", packet.Pdu.ErrorStatus, packet.Pdu.ErrorIndex);
                            oidMove = null;
                        }
                        else
                        {
                            foreach (Vb v in packet.Pdu.VbList)
                            {
                                if (oidRoot.IsRootOf(v.Oid))
                                {
                                    // Dictionary.Add throws on a repeated Oid; the catch then ends
                                    // the walk with the entries gathered so far.
                                    result.Add(v.Oid, v.Value);
                                    // An endOfMibView binding is still stored above before the
                                    // walk stops.
                                    if ((v.Value.Type != SnmpConstants.SMI_ENDOFMIBVIEW))
                                        oidMove = v.Oid;
                                    else
                                        oidMove = null;
                                }
                                else
                                {
                                    // A binding from outside the subtree is not stored and clears
                                    // oidMove.
                                    oidMove = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An agent that does not answer ends the walk.
                        _log.Warn("No response received from SNMP agent.");
                        oidMove = null;
                    }
                }
            }
            catch (Exception ex)
            {
                packet = null;
                _log.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Sends all bindings in one Set PDU. Returns true only when a Response arrives with at
        /// least one binding and ErrorStatus 0; a report, no reply or an exception gives false.
        /// </summary>
        public override bool Set(params Vb[] vbs)
        {
            bool result = false;
            var pdu = new Pdu();
            pdu.Type = PduType.Set;
            foreach (var vb in vbs)
            {
                pdu.VbList.Add(vb.Oid, vb.Value);
            }

            SnmpV3Packet packet;
            try
            {
                packet = (SnmpV3Packet) target.Request(pdu, param);
                if (packet != null)
                {
                    if (packet.Pdu.Type == PduType.Response)
                    {
                        result = packet.Pdu.VbCount > 0 && packet.Pdu.ErrorStatus == 0;
                    }
                    else
                    {
                        _log.Warn("Error while setting SNMP: {0}", SNMPV3ReportError.TranslateError(packet));
                    }
                }
            }
            catch (Exception ex)
            {
                packet = null;
                _log.Error("Error while setting SNMP.", ex);
            }
            return result;
        }

        

        /// <summary>
        /// Closes target only when discovery succeeded; target is not cleared here.
        /// </summary>
        public void Dispose()
        {
            if (target != null)
            {
                target.Close();
            }
        }
    }
}
