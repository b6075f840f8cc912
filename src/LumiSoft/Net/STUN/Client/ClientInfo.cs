/*
 * Holds one client's addressing and NAT details as public mutable fields with no logic; netType
 * starts as UdpBlocked until something assigns it.
 */
using System.Collections.Generic;
using System.Net;

namespace LumiSoft.Net.STUN.Client
{
    public class ClientInfo
    {
        public int id;
        public int addrFamily;
        public STUN_NetType netType = STUN_NetType.UdpBlocked;

        public string addr;
        public int port;
        public string localAddr;
        public int localPort;

        public int lastMappingPort;

        public IPEndPoint remoteEndPoint = null;

        public bool isInner;
        
        /// <summary>
        /// Created empty and non-null, so entries can be added without first creating the
        /// dictionary.
        /// </summary>
        public IDictionary<int, GuessPortData> data2Debug = new Dictionary<int, GuessPortData>();
    }
}
