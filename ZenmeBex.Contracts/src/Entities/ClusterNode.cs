/*
 * Describes one cluster node with its host name, address text, type, activity flags, timestamps
 * and version; new instances start as Active.
 */
using System;

namespace ZenmeBex.Contracts.Entities {
    public class ClusterNode : IActiveEntity {
        public long   Id       { get; set; }
        public string Hostname { get; set; }
        public string Ip       { get; set; }

        public Enums.NodeType Type       { get; set; }
        public DateTime          LastAction { get; set; }
        public bool              Active     { get; set; }
        public bool              Master     { get; set; }
        public DateTime?         Rbe        { get; set; }
        public DateTime?          Config     { get; set; }
        public string Version { get; set; }

        public ClusterNode() {
            Active = true;
        }

        public string ParseIp() {
            var uri = new Uri(Ip);
            return uri.Host;
        }

        /// <summary>
        /// Unknown is one shared, mutable instance with Id 0, host "localhost" and Active true from
        /// the constructor; any change to it is seen by every user.
        /// </summary>
        public static ClusterNode Unknown = new ClusterNode { Id = 0, Hostname = "localhost" };
    }
}
