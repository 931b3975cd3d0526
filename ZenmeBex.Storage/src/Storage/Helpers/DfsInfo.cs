using System;
using System.Runtime.InteropServices;

namespace ZenmeBex.Storage.Helpers
{
    /// <summary>
    /// Resolves a DFS path to the share that holds it, through the Windows network API
    /// (NetDfsGetClientInfo).
    /// </summary>
    public static class DfsInfo
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DfsInfo3
        {
            public string EntryPath;
            public string Comment;
            public uint State;
            public uint NumberOfStorages;
            public IntPtr Storage;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DfsStorageInfo
        {
            public uint State;
            public string ServerName;
            public string ShareName;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetDfsGetClientInfo(string dfsEntryPath, string serverName, string shareName, int level, out IntPtr buffer);

        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>
        /// Returns the path on the first storage of the DFS link: for link \\dom\dfs\a on
        /// \\srv\share, "\\dom\dfs\a\b" gives "\\srv\share\b". Null when the path is not in DFS.
        /// </summary>
        public static string GetDfsInfo(string path)
        {
            IntPtr buffer;
            if (NetDfsGetClientInfo(path, null, null, 3, out buffer) != 0)
            {
                return null;
            }

            try
            {
                var info = (DfsInfo3)Marshal.PtrToStructure(buffer, typeof(DfsInfo3));
                if (info.NumberOfStorages == 0)
                {
                    return null;
                }

                var storage = (DfsStorageInfo)Marshal.PtrToStructure(info.Storage, typeof(DfsStorageInfo));
                var rest = path.StartsWith(info.EntryPath, StringComparison.OrdinalIgnoreCase) ? path.Substring(info.EntryPath.Length) : string.Empty;
                return $@"\\{storage.ServerName}\{storage.ShareName}{rest}";
            }
            finally
            {
                NetApiBufferFree(buffer);
            }
        }
    }
}
