/*
 * Addresses the node by IP, keeping a local Address and a ClusterAddress. Server and the default
 * URL use the cluster address, and the local address is used when useCluster is false.
 */
using System.Net;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Web.Helpers
{
   public class IpBinding : Binding
   {
      public IPAddress Address { get; set; }
      public IPAddress ClusterAddress { get; set; }

      public override string Server => ClusterAddress.ToString();

      public override string ToUrl(bool useCluster = true)
      {
         return $"{Protocol}://{(useCluster ? ClusterAddress : Address)}:{Port}";
      }

      public override string ToServerPort(bool useCluster = true)
      {
         return $"{(useCluster ? ClusterAddress : Address)}:{Port}";
      }

      public override Binding Update(ClusterConfig config)
      {
         var bind = (Binding)this;
         // An empty config IP leaves the binding as it is. A valid IP replaces only
         // ClusterAddress, in place. A valid DNS name instead returns a new DnsBinding that keeps
         // the port and protocol, so callers must keep the returned value.
         if (!string.IsNullOrEmpty(config.Ip))
         {
            if (StringUtils.IsCorrectIp(config.Ip))
            {
               ClusterAddress = IPAddress.Parse(config.Ip);
            }
            else if (StringUtils.IsCorrectDns(config.Ip))
            {
               // The local name falls back to the cluster name when the config gives no local DNS.
               bind = new DnsBinding
               {
                  Port = Port,
                  Protocol = Protocol,
                  ClusterDns = config.Ip,
                  LocalDns = config.LocalDns ?? config.Ip
               };
            }
         }
         return bind;
      }
   }
}
