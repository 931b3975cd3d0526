/*
 * Maps a share under given credentials by calling the Windows NetUseAdd function at level 2,
 * passing a sequential Unicode struct. The path is remembered so that Dispose removes the same
 * connection, and the status code of the connect call is kept in LastError.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenmeBex.Storage.Helpers
{
    /// <summary>
    /// Connects a share with the folder's account through the Windows network API (NetUseAdd),
    /// and drops that connection again on Dispose.
    /// </summary>
    public class UNCAccessWithCredentials : UncAccess
    {
        /// <summary>
        /// Field order and types must stay as they are, since the struct is marshalled field by
        /// field to the native level-2 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct UseInfo2
        {
            public string Local;
            public string Remote;
            public string Password;
            public uint Status;
            public uint AsgType;
            public uint RefCount;
            public uint UseCount;
            public string UserName;
            public string DomainName;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint NetUseAdd(string serverName, uint level, ref UseInfo2 buffer, out uint error);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint NetUseDel(string serverName, string useName, uint forceCond);

        private string _unc;

        public int LastError { get; private set; }

        public override bool NetUseWithCredentials(string uncPath, string user, string domain, string password)
        {
            // Stored before the call, so Dispose also deletes the path when NetUseAdd failed.
            _unc = uncPath;

            var info = new UseInfo2
            {
                Remote = uncPath,
                UserName = user,
                DomainName = domain,
                Password = password
            };
            uint error;
            // Level 2 tells NetUseAdd how to read the buffer, and a null server name means the
            // local computer.
            LastError = (int)NetUseAdd(null, 2, ref info, out error);
            // Any nonzero status counts as failure, and the value stays in LastError.
            return LastError == 0;
        }

        public override void Dispose()
        {
            // USE_LOTS_OF_FORCE (2): the connection goes even with files still open.
            if (_unc != null)
            {
                NetUseDel(null, _unc, 2);
            }
        }
    }
}
