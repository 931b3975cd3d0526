/*
 * Works out which HTTP and HTTPS binding of this node's IIS site to use, and caches each in a
 * static field. The first call with a valid remote IP reads the site's bindings from the
 * applicationHost configuration, takes the last one matching the protocol, and applies the cluster
 * config. Later calls return the cached binding, and ReloadConfig only updates cached bindings
 * rather than reading them again. LoadBinding seeds both bindings from a device's IP, or from a
 * DNS server address, and builds a URL that prefers HTTPS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Web.Administration;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using System.Web.Hosting;
using Vendor = ZenmeBex.Contracts.Entities.Vendors;

namespace ZenmeBex.Web.Helpers
{
   public class IISHelper
   {
      private static readonly Logger _log = LogManager.GetCurrentClassLogger();
      /// <summary>
      /// Both fields start as the shared Empty instance, compared by reference. If no site binding
      /// matches, GetBinding returns Empty again, so the next call retries the lookup.
      /// </summary>
      private static Binding _nodeBinding = BindingHelper.Empty;
      private static Binding _nodeSslBinding = BindingHelper.Empty;

      private static ClusterConfig Config { get; set; }

      public static Binding GetSslBinding(string remoteAddress)
      {
         // Without a valid IP in remoteAddress, nothing is looked up and the cached value
         // (possibly Empty) is returned.
         if (_nodeSslBinding == BindingHelper.Empty && StringUtils.IsCorrectIp(remoteAddress))
         {
            _nodeSslBinding = GetBinding(remoteAddress, "https");
            if (Config != null)
            {
               // Update's return value is kept, since the config may turn an IP binding into a
               // DNS binding.
               _nodeSslBinding = _nodeSslBinding.Update(Config);
            }
         }
         return _nodeSslBinding;
      }

      public static Binding GetBinding(string remoteAddress)
      {
         if (_nodeBinding == BindingHelper.Empty && StringUtils.IsCorrectIp(remoteAddress))
         {
            _nodeBinding = GetBinding(remoteAddress, "http");
            if (Config != null)
            {
               _nodeBinding = _nodeBinding.Update(Config);
            }
         }
         return _nodeBinding;
      }

      private static Binding GetBinding(string remoteAddress, string prefix)
      {
         var result = BindingHelper.Empty;
         var siteName = HostingEnvironment.SiteName;
         // Collects the bindings of every configured site whose name matches the hosting site's
         // name, ignoring case.
         var bindings = WebConfigurationManager.GetSection(null, null, "system.applicationHost/sites")
            .GetCollection()
            .Where(e => siteName.Equals((string)e["name"], StringComparison.OrdinalIgnoreCase))
            .SelectMany(e => e.GetCollection("bindings"));
         var activeIps = ActiveIps();
         // The result is overwritten on each match, so the last matching binding wins.
         foreach (var binding in bindings.Where(e => ((string)e["protocol"]).Equals(prefix, StringComparison.OrdinalIgnoreCase)))
         {
            var protocol = (string)binding["protocol"];
            // IIS binding information has the form address:port:host. For example, "*:80:" splits
            // into "*", "80" and "".
            var bindingInformation = ((string)binding["bindingInformation"]).Split(':');

            // When DNS is configured, each matching binding yields a DnsBinding that takes only
            // its port from IIS. The local name falls back to the cluster name.
            if (Config?.IsDnsConfigured() ?? false)
            {
               result = new DnsBinding
               {
                  Protocol = protocol,
                  ClusterDns = Config.Ip,
                  LocalDns = Config.LocalDns ?? Config.Ip,
                  Port = bindingInformation[1]
               };
            }
            else
            {
               IPAddress ipAddress;
               var isIp = IPAddress.TryParse(bindingInformation[0], out ipAddress);
               // Only entries that split into exactly three parts are considered.
               if (bindingInformation.Length == 3)
               {
                  // The entry is accepted if its address is an active, non-loopback IPv4 address
                  // of this machine, or if its address is not an IP (such as "*") and its host is
                  // not "localhost". For "*:80:", TryParse fails and the host is "", so the
                  // address comes from GetBestIpAddress.
                  if ((isIp && !IPAddress.IsLoopback(ipAddress) && activeIps.Contains(bindingInformation[0])) || (!isIp && bindingInformation[2] != "localhost"))
                  {
                     if (!isIp)
                     {
                        ipAddress = GetBestIpAddress(remoteAddress);
                     }
                     var port = bindingInformation[1];
                     _log.Debug("Found binding: {0} {1} {2}", protocol, ipAddress, port);
                     // Address and ClusterAddress start equal; Update may later change
                     // ClusterAddress alone.
                     result = new IpBinding
                     {
                        Protocol = protocol,
                        Address = ipAddress,
                        ClusterAddress = ipAddress,
                        Port = port
                     };
                  }
               }
            }
         }
         return result;
      }

      public static string LoadBinding(IDeviceRepository repository, bool useCluster = true)
      {
         if (_nodeBinding == BindingHelper.Empty)
         {
            // Uses the first device whose vendor is not the excluded one. The cached bindings are
            // filled through the public getters, which apply Config.
            var device = repository.All(true).FirstOrDefault(e => e.Vendor != Vendor.Konica);
            //load device first, lookup for connection
            var ip = device != null ? device.Ip : GetDnsIp();
            //http bind
            GetBinding(ip);
            //https bind
            GetSslBinding(ip);
         }
         // Prefers the HTTPS binding and falls back to the HTTP one, which may itself still be
         // Empty.
         return (_nodeSslBinding != BindingHelper.Empty ? _nodeSslBinding : _nodeBinding).ToUrl(useCluster);
      }

      private static string GetDnsIp()
      {
         var dnsIp = string.Empty;
         // Takes the IPv4 DNS server addresses of all interfaces and uses the first. When there
         // are none, it logs an error and uses the loopback address.
         var dnsAddresses = NetworkInterface.GetAllNetworkInterfaces()
            .Select(e => e.GetIPProperties())
            .SelectMany(e => e.DnsAddresses.Where(x => x.AddressFamily == AddressFamily.InterNetwork));

         if (dnsAddresses.Count() == 0)
         {
            _log.Error("Cannot detect ANY IP address. ZenmeBex needs network adapter to work correctly. Using only localhost..");
            dnsIp = "127.0.0.1";
         }
         else
         {
            dnsIp = dnsAddresses.First().ToString();
         }
         return dnsIp;
      }

      private static List<string> ActiveIps()
      {
         // Lists the IPv4 unicast addresses of Ethernet and Wi-Fi interfaces that are up, as
         // strings to match against the address part of bindingInformation.
         return NetworkInterface.GetAllNetworkInterfaces()
            .Where(e => e.OperationalStatus == OperationalStatus.Up && (e.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || e.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
            .SelectMany(f => f.GetIPProperties().UnicastAddresses)
            .Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork)
            .Select(h => h.Address.ToString()).ToList();
      }

      private static IPAddress GetBestIpAddress(string remoteAddress)
      {
         // Connecting a UDP socket sends no packet, but it makes the OS pick a route. The local
         // endpoint is therefore the local address used to reach remoteAddress, and port 1 only
         // completes the endpoint.
         var udpClient = new UdpClient(remoteAddress, 1);
         var endPoint = (IPEndPoint)udpClient.Client.LocalEndPoint;
         return endPoint.Address;
      }

      public static void ReloadConfig(ClusterConfig config)
      {
         // Config is stored first so that later first-time lookups apply it. Cached bindings are
         // replaced by whatever Update returns, since that may be a new DnsBinding.
         Config = config;
         if (_nodeBinding != BindingHelper.Empty)
         {
            _nodeBinding = _nodeBinding.Update(config);
         }
         if (_nodeSslBinding != BindingHelper.Empty)
         {
            _nodeSslBinding = _nodeSslBinding.Update(config);
         }
      }
   }
}
