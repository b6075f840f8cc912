/*
 * Binds one UDP socket to the first local IPv4 address and classifies the NAT in front of it with
 * STUN binding requests on a background thread. That same socket then carries all other traffic,
 * so the public mapping the STUN server saw is the one peers aim at. Peers are registered with
 * AddClientInfo, which picks their public or LAN endpoint, and StartGuessTargetPort starts worker
 * threads that send a given packet to many candidate ports of a peer. StartReceive arms an endless
 * async receive loop whose handleReceive queues the sender endpoint of certain packets;
 * OneDirectPunchingOK later takes the queued endpoint matching a peer's address and makes it that
 * peer's send target. Callers wait for isInitialized under syncObj before trusting netType or
 * publicAddr, and Dispose stops the workers and closes the socket, which ends the receive loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Collections;

using LumiSoft.Net.STUN.Message;
using System.Threading;

using System.IO;

namespace LumiSoft.Net.STUN.Client
{
    public class STUN_Client
    {

        /// <summary>
        /// Registered peers keyed by user id; AddClientInfo replaces an entry whole, and the
        /// guessing, sending and receive-setup paths read it.
        /// </summary>
        private IDictionary<int, ClientInfo> remoteClients = new Dictionary<int, ClientInfo>();

        public string stunServerAddr = null;
        public int stunServerPort;

        public string publicAddr;
        public int publicPort = 0;
        public string localAddr;
        public int localPort = 0;

        /// <summary>
        /// The single UDP socket shared by the STUN query, the guessing workers, SendPackage and
        /// the receive loop; it stays null if creating or binding it failed in the constructor.
        /// </summary>
        private Socket mSocket;

        //exception
        public string exceptionInfo = null;

        /// <summary>
        /// Set true by the detection thread when it finishes and back to false by Dispose; read it
        /// under syncObj.
        /// </summary>
        public bool isInitialized = false;
        public object syncObj = new object();

        /// <summary>
        /// Stays UdpBlocked until detection classifies the NAT, and also when the STUN server never
        /// answers.
        /// </summary>
        public STUN_NetType netType = STUN_NetType.UdpBlocked;

        /// <summary>
        /// Worker threads per target user id, then per worker id starting at 1.
        /// </summary>
        private IDictionary<int, Dictionary<int, Thread>> guessPortWorker = new Dictionary<int, Dictionary<int, Thread>>();
        /// <summary>
        /// Per target and worker: "in guess" while running, "guess over" when done, or the
        /// exception text; always locked through the outer dictionary's SyncRoot.
        /// </summary>
        private IDictionary<int, Dictionary<int, String>> guessResult = new Dictionary<int, Dictionary<int, String>>();

        /// <summary>
        /// Count of failed SendTo calls per target during guessing, set to zero when a guess
        /// starts.
        /// </summary>
        private IDictionary<int, int> exceptionCnt = new Dictionary<int, int>();


        /// <summary>
        /// Sender endpoints of received packets with one of two particular head values, guarded by
        /// syncObj and drained by OneDirectPunchingOK.
        /// </summary>
        private Queue<EndPoint> tmpSymmetricClientEP = new Queue<EndPoint>();

        private Queue<SendTask> sendWaitQuene = new Queue<SendTask>();
        private Queue<SendTask> sendingQueue = new Queue<SendTask>();

        //construct
        public STUN_Client(string stunServerAddrIn, int stunServerPortIn)
        {
            // Binding to port 0 lets the OS choose a free port; if this fails mSocket stays null
            // and the detection thread later records the resulting error.
            try
            {
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                string hostName = GetLocalIP();

                socket.Bind(new IPEndPoint(IPAddress.Parse(hostName), 0));
                mSocket = socket;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("!!!!!!!!!!!!!!!!Create UDP Socket Fail: " + e.ToString());
            }

            // Only an empty string selects the built-in default server; null is kept, and the
            // detection thread then reports that no server was given.
            if (stunServerAddrIn == String.Empty)
            {
                stunServerAddr = "stun.ekiga.net";
            }
            else
            {
                stunServerAddr = stunServerAddrIn;
            }

            // Port 0 means the standard STUN port 3478.
            if (stunServerPortIn == 0)
            {
                stunServerPort = 3478;
            }
            else
            {
                stunServerPort = stunServerPortIn;
            }

            //先非阻塞，开个线程去探测网络类型

            Thread netTypeDetector = new Thread(new ParameterizedThreadStart(InitSocketAndGetNetType));
            // The thread gets this instance as its argument; netType, publicAddr and localAddr
            // hold placeholder values until it finishes.
            netTypeDetector.Start(this);
        }

        /// <summary>
        /// Registers or replaces a peer and chooses where packets to it go. A peer that reports our
        /// own public address sits behind the same NAT, and if either side could not reach the STUN
        /// server its public data is of no use, so in those cases its LAN endpoint is used and it
        /// is marked inner; otherwise its public endpoint is used. The chosen address must parse,
        /// or IPAddress.Parse throws.
        /// </summary>
        public void AddClientInfo(int userID, int addrFamily, STUN_NetType netTypeIn, string addr, int port, string localAddrIn, int localPortIn, int lastMappingPort)
        {
            ClientInfo c = new ClientInfo();
            c.id = userID;
            c.addrFamily = addrFamily;
            c.netType = netTypeIn;

            c.addr = addr;
            c.port = port;
            c.localAddr = localAddrIn;
            c.localPort = localPortIn;
            c.lastMappingPort = lastMappingPort;

            if (this.publicAddr == c.addr || this.netType == STUN_NetType.UdpBlocked || netTypeIn == STUN_NetType.UdpBlocked)
            {
                c.remoteEndPoint = new IPEndPoint(IPAddress.Parse(localAddrIn), localPortIn);
                c.isInner = true;
            }
            else
            {
                c.remoteEndPoint = new IPEndPoint(IPAddress.Parse(addr), port);
                c.isInner = false;
            }

            remoteClients[userID] = c;
        }

        /// <summary>
        /// Both directions start the same guessing run; they differ only in which prepared packet
        /// the caller passes.
        /// </summary>
        public void BidirectionGuessTargetPort(int symmetricUserID, PackStream ps15059, int guessStrategy, int guessThreadCount,
            int guessFromPort, int guessToPort)
        {
            StartGuessTargetPort(symmetricUserID, ps15059, guessStrategy, guessThreadCount, guessFromPort, guessToPort);    
        }

        public void UnidirectionGuessTargetPort(int symmetricUserID, PackStream ps15058, int guessStrategy, int guessThreadCount,
          int guessFromPort, int guessToPort)
        {
            StartGuessTargetPort(symmetricUserID, ps15058, guessStrategy, guessThreadCount, guessFromPort, guessToPort);
        }

        //guess the target's mapped port
        protected void StartGuessTargetPort(int symmetricUserID, PackStream ps, int guessStrategy, int guessThreadCount, int guessFromPort, int guessToPort)
        {
            // Starts a fresh run for this target, replacing any earlier worker and result tables;
            // threads from an earlier run that are still alive are not stopped here.
            guessPortWorker[symmetricUserID] = new Dictionary<int, Thread>();
            guessResult[symmetricUserID] = new Dictionary<int, String>();

            // Throws KeyNotFoundException unless AddClientInfo registered this user.
            ClientInfo remoteClient = this.remoteClients[symmetricUserID];

            // The range is split evenly between workers, computed before strategy 2 forces a
            // single worker; a thread count of 0 throws DivideByZeroException. Example: 20000 to
            // 40000 over 4 workers gives slice 5000, so worker 1 gets 20000 to 25001, worker 2
            // gets 25000 to 30001 and worker 4 gets 35000 to 40000; because GuessPort2 starts one
            // above the from port, worker 1 sends 20001..25000 and worker 2 sends 25001..30000.
            int slice = (guessToPort - guessFromPort) / guessThreadCount;

            if (guessStrategy == 2)
            {
                // With one worker the last-worker rule hands it the whole range up to guessToPort.
                guessThreadCount = 1;
            }

            //多个线程执行猜测
            for (int i = 1; i <= guessThreadCount; i++)
            {
                GuessPortData data = new GuessPortData();
                data.workerID = i;
                // Each worker gets its own GuessPortData, so its portGuessed set and counter
                // belong to it alone.
                data.package = ps.ToArray();
                data.targetID = symmetricUserID;
                data.stunClient = this;

                data.tranverseFromPort = guessFromPort + slice * (i - 1);
                // Ends are exclusive, so a slice reaches the next one's start and the last reaches guessToPort.
                data.tranverseToPort = i == guessThreadCount ? guessToPort : guessFromPort + slice * i + 1;

                // An inner peer is aimed at on its LAN address and port with last mapping 0, which
                // sends GuessPort down the upward-scan path; otherwise the public port the STUN
                // server saw is the base and the peer's last mapping port chooses the path.
                if (remoteClient.isInner)
                {
                    data.targetAddr = remoteClient.localAddr;
                    data.lastMappingPort = 0;
                    data.stunServerDetectPort = remoteClient.localPort;
                }
                else
                {
                    data.targetAddr = remoteClient.addr;
                    data.lastMappingPort = remoteClient.lastMappingPort;
                    data.stunServerDetectPort = remoteClient.port;
                }

                remoteClient.data2Debug[i] = data;

                Thread threadWorker = null;
                // Strategy 1 sweeps the assigned slice in order; any other value searches outward
                // from the known port and does not use the slice.
                if (guessStrategy == 1)
                {
                    threadWorker = new Thread(new ParameterizedThreadStart(GuessPort2));
                }
                else
                {
                    threadWorker = new Thread(new ParameterizedThreadStart(GuessPort));
                }

                guessPortWorker[symmetricUserID][i] = threadWorker;

                // Status and failure counter are set before Start so the worker's own updates
                // always find their entries; the failure count is read and incremented, which
                // needs the key to exist.
                lock (((ICollection)guessResult).SyncRoot)
                {
                    guessResult[symmetricUserID][i] = "in guess";
                }
                lock (((ICollection)exceptionCnt).SyncRoot)
                {
                    exceptionCnt[symmetricUserID] = 0;
                }
                threadWorker.Start(data);
            }
        }

        //stop guess the target's mask port
        public void StopGuessTargetPort(int symmetricUserID)
        {
            // Interrupt wakes a worker out of its one-second Thread.Sleep with
            // ThreadInterruptedException, which the worker's catch stores as its result text; Join
            // then waits, so this blocks until every live worker for the target has exited. The
            // result table for the target is kept.
            if(guessPortWorker.ContainsKey (symmetricUserID)){
                foreach(Thread worker in guessPortWorker [symmetricUserID].Values){
                    if (worker.IsAlive ) {
                        worker.Interrupt ();
                        worker.Join ();
                    }
                }

                guessPortWorker[symmetricUserID].Clear();
                guessPortWorker.Remove(symmetricUserID);
            }
        }

        /// <summary>
        /// Sends to one port with no range or duplicate check and counts the attempt. A failed
        /// SendTo only raises the target's failure count; the one-second sleep after every attempt
        /// limits each worker to about one packet per second and is where Interrupt stops it.
        /// </summary>
        private static void SendGuess2(GuessPortData data, int port)
        {
            IPEndPoint dstEP = new IPEndPoint(IPAddress.Parse(data.targetAddr), port);
            try
            {
                data.stunClient.mSocket.SendTo(data.package, dstEP);
            }
            catch (Exception)
            {
                lock (((ICollection)data.stunClient.exceptionCnt).SyncRoot)
                {
                    data.stunClient.exceptionCnt[data.targetID] = data.stunClient.exceptionCnt[data.targetID] + 1;
                }
            }

            data.portGuessedCnt = data.portGuessedCnt + 1;

            Thread.Sleep(1000);
        }

        private static void GuessPort2(object ob)
        {
            GuessPortData data = (GuessPortData)ob;

            try
            {
                int detectPort = data.stunServerDetectPort;

                // Only worker 1 probes the port the STUN server reported, so it goes out once per
                // run; the loop skips it in every worker.
                if(data.workerID == 1){
                    SendGuess2(data, detectPort);
                }

                // Starting one above the from port keeps adjacent slices, whose ends overlap by
                // one, from both sending the boundary port.
                int tranverseStartPort = data.tranverseFromPort + 1;
                for (int i = tranverseStartPort, j = data.tranverseToPort; i < j; i++)
                {
                    if (i != detectPort)
                    {
                        SendGuess2(data, i);
                    }
                }

                // Reached only when the whole slice was sent; an interrupt or other exception goes
                // to the catch and stores its text instead.
                lock (((ICollection)data.stunClient.guessResult).SyncRoot)
                {
                    data.stunClient.guessResult[data.targetID][data.workerID] = "guess over";
                }
            }
            catch (Exception e)
            {
                string exceptionInfo = "Exception: " + e.ToString();
                lock (((ICollection)data.stunClient.guessResult).SyncRoot)
                {
                    data.stunClient.guessResult[data.targetID][data.workerID] = exceptionInfo;
                }
            }
        }

        private static void GuessPort(object ob)
        {
            GuessPortData data = (GuessPortData)ob;

            try
            {
                //最近的端口一定发
                SendGuess(data, data.stunServerDetectPort);

                // If the last known mapping is not above the reported port, which includes an
                // inner peer's 0, G1 scans upward first and then runs G2; otherwise only the
                // near-section search G2 runs. Example: reported 30000 with last mapping 29950
                // takes G1 then G2.
                if (data.lastMappingPort <= data.stunServerDetectPort)
                {
                    GuessPortG1(data);
                }
                else
                {
                    GuessPortG2(data);
                }

                lock (((ICollection)data.stunClient.guessResult).SyncRoot)
                {
                    data.stunClient.guessResult[data.targetID][data.workerID] = "guess over";
                }
            }
            catch (Exception e)
            {
                string exceptionInfo = "Exception: " + e.ToString();
                lock (((ICollection)data.stunClient.guessResult).SyncRoot)
                {
                    data.stunClient.guessResult[data.targetID][data.workerID] = exceptionInfo;
                }
            }
        }

        /// <summary>
        /// Sends to a port at most once per worker: ports at or beyond minPort and maxPort (1024
        /// and 65535 by default, both excluded) and ports already in portGuessed return at once
        /// without sleeping. The port is recorded even when SendTo fails, so it is not tried again,
        /// and each real attempt is followed by a one-second sleep.
        /// </summary>
        private static void SendGuess(GuessPortData data, int port)
        {
            if (port <= data.minPort || port >= data.maxPort)
            {
                return;
            }

            if (data.portGuessed.Contains(port))
            {
                return;
            }

            IPEndPoint dstEP = new IPEndPoint(IPAddress.Parse(data.targetAddr), port);
            try
            {
                data.stunClient.mSocket.SendTo(data.package, dstEP);
            }
            catch (Exception)
            {
                lock (((ICollection)data.stunClient.exceptionCnt).SyncRoot)
                {
                    data.stunClient.exceptionCnt[data.targetID] = data.stunClient.exceptionCnt[data.targetID] + 1;
                }
            }

            data.portGuessed.Add(port);

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Sends detectPort + j*i for strides i of 1 to 9 and j up to k, leaving repeats and
        /// out-of-range ports to SendGuess. With detectPort 30000 and k 800, stride 1 covers
        /// 30001..30800, stride 2 covers 30002..31600 with its first 400 ports already sent, and
        /// stride 9 reaches 37200; after a three-second pause it continues with G2.
        /// </summary>
        private static void GuessPortG1(GuessPortData data)
        {
            int step = data.k;
            int detectPort = data.stunServerDetectPort;
            for (int i = 1; i < 10; i++)
            {
                for (int j = 1; j <= step; j++)
                {
                    SendGuess(data, detectPort + j * i);
                }
            }

            Thread.Sleep(3000);
            GuessPortG2(data);
        }

        /// <summary>
        /// Alternates sections of sectionSize ports below and above detectPort, moving outward for
        /// nearSectionCount - 1 rounds. With detectPort 30000, size 110 and 18 sections, round 1
        /// sends 29890..29999 then 30000..30109 (30000 itself was already sent), round 2 sends
        /// 29780..29889 and 30110..30219, and round 17 ends at 28130..28239 and 31760..31869.
        /// </summary>
        private static void GuessPortG2(GuessPortData data)
        {
            int step = data.sectionSize;

            int detectPort = data.stunServerDetectPort;
            for (int i = 1; i < data.nearSectionCount; i++)
            {
                int startPort = detectPort - i * step;
                int endPort = detectPort - (i - 1) * step;
                // Whole sections past a limit are skipped; a section straddling a limit is trimmed
                // port by port inside SendGuess.
                if (endPort > data.minPort)
                {
                    for (int j = startPort; j < endPort; j++)
                    {
                        SendGuess(data, j);
                    }
                }

                startPort = detectPort + (i - 1) * step;
                endPort = detectPort + i * step;
                if (startPort < data.maxPort)
                {
                    for (int j = startPort; j < endPort; j++)
                    {
                        SendGuess(data, j);
                    }
                }
            }
        }

        private static void GuessPortG3(GuessPortData data)
        {
            // Sends once to every port strictly between minPort and maxPort, each with a
            // one-second sleep, then pauses three seconds.
            int startPort = data.minPort + 1;
            int endPort = data.maxPort;

            for (int i = startPort; i < endPort; i++)
            {
                SendGuess(data, i);
            }

            Thread.Sleep(3000);
        }

        /// <summary>
        /// Adopts the address and port a peer's packet actually came from as that peer's send
        /// target, reporting it through callback first. The search runs under syncObj, the lock
        /// handleReceive takes to enqueue, so the queue does not change mid-rotation. An unknown id
        /// is only logged, and any exception is logged and swallowed.
        /// </summary>
        public void OneDirectPunchingOK(int fromUserID, int symmetricUserID, LuaHelper.RAPCallBack callback)
        {
            try
            {
                if (this.remoteClients.ContainsKey(symmetricUserID))
                {
                    lock (syncObj)
                    {
                        // Takes the first endpoint queued from this peer's address; other peers' stay queued.
                        EndPoint ep = null;
                        // Counting down from the starting size rotates the queue exactly once, so
                        // the endpoints kept end up in their original order.
                        for (int i = this.tmpSymmetricClientEP.Count; i > 0; i--)
                        {
                            EndPoint queuedEP = this.tmpSymmetricClientEP.Dequeue();
                            if (ep == null && ((IPEndPoint)queuedEP).Address.Equals(this.remoteClients[symmetricUserID].remoteEndPoint.Address))
                            {
                                ep = queuedEP;
                            }
                            else
                            {
                                this.tmpSymmetricClientEP.Enqueue(queuedEP);
                            }
                        }
                        if (callback != null)
                        {
                            callback(fromUserID, symmetricUserID, ((IPEndPoint)ep).Address.ToString(), ((IPEndPoint)ep).Port);
                        }
                        this.remoteClients[symmetricUserID].remoteEndPoint = (IPEndPoint)ep;
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("STUN_Client.OneDirectPunchingOK exception, 应用层传来不认识的玩家id");
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("OneDirectPunchingOK exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Stops and joins every guessing worker, clears the shared tables, then closes the socket;
        /// closing makes the pending receive fail, and ReceiveCallback ends the loop when it sees
        /// the closed handle. Any exception is logged. mSocket is null afterwards, so StartReceive
        /// does nothing.
        /// </summary>
        public void Dispose()
        {            
            try
            {
                //运行到这里的时候，直接把后台线程都断掉
                foreach (Dictionary<int, Thread> item in guessPortWorker.Values)
                {
                    foreach (Thread thread in item.Values)
                    {
                        if (thread.IsAlive)
                        {
                            thread.Interrupt();
                            thread.Join();
                        }
                    }
                    item.Clear();
                }

                guessPortWorker.Clear();

                lock (((ICollection)guessResult).SyncRoot)
                {
                    guessResult.Clear();
                }
                lock (((ICollection)exceptionCnt).SyncRoot)
                {
                    exceptionCnt.Clear();
                }

                this.isInitialized = false;

                try
                {
                    // Shutdown applies only to connected sockets; the shown code never connects
                    // this one, and any error here is ignored so Close still runs.
                    if (mSocket.Connected)
                    {
                        mSocket.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (Exception)
                {
                }

                mSocket.Close();
                mSocket = null;

                tmpSymmetricClientEP.Clear();
                sendWaitQuene.Clear();
                sendingQueue.Clear();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("STUN_Client.Dispose exception: " + e.ToString());
            }

        }

        //开始接收数据
        public void StartReceive()
        {
            // Takes a snapshot of the registered peers' addresses now; peers added later by
            // AddClientInfo are not in this list.
            if (mSocket != null)
            {
                try
                {
                    ReceiveState workerState = new ReceiveState();
                    workerState.WorkSocket = mSocket;
                    workerState.Manager = NetMgr.Inst;
                    workerState.stunClient = this;

                    foreach (ClientInfo client in remoteClients.Values)
                    {
                        String remoteEP = ((IPEndPoint)client.remoteEndPoint).Address.ToString();
                        workerState.allowedEPs.Add(remoteEP);
                    }

                    // Arms the first receive; ReceiveCallback re-arms after each datagram, so one
                    // call keeps receiving until the socket closes.
                    mSocket.BeginReceiveFrom(workerState.Buffer, 0, ReceiveState.BufferSize, SocketFlags.None, ref workerState.remoteEP, new AsyncCallback(ReceiveCallback), workerState);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                }
            }
        }
        
        /// <summary>
        /// Target 0 sends to every registered peer and any other id to that peer only; an unknown
        /// id is dropped silently. A failed SendTo is logged with the destination, size and a hex
        /// dump of the bytes, and the remaining peers are still tried.
        /// </summary>
        public void SendPackage(int target, PackageOut pack)
        {
            Byte[] byteData = pack.dataByte;

            if (target == 0)
            {
                foreach (ClientInfo client in remoteClients.Values)
                {
                    try
                    {
                        mSocket.SendTo(byteData, client.remoteEndPoint);
                    }
                    catch (Exception e)
                    {
						string debugInfo="Fail send to " + client.remoteEndPoint.ToString() + " Bytes " + byteData.Length + " contents: " + BitConverter.ToString(byteData);

						UnityEngine.Debug.Log("Send UDP exception: " + e.ToString() + " **** " + debugInfo);
                    }
                }//end for

            }
            else
            {
                if (remoteClients.ContainsKey(target))
                {
                    ClientInfo client = remoteClients[target];

                    try
                    {
                        mSocket.SendTo(byteData, client.remoteEndPoint);
                    }
                    catch (Exception e)
                    {
						string debugInfo="Fail send to " + client.remoteEndPoint.ToString() + " Bytes " + byteData.Length + " contents: " + BitConverter.ToString(byteData);

						UnityEngine.Debug.Log("Send UDP exception: " + e.ToString() + " **** " + debugInfo);
                    }
                }
            }
        }

        //收到数据的时候，接收一下子。收到同一个EndPoint发来的多个包
        private static void ReceiveCallback(IAsyncResult ar)
        {
            // Each callback handles exactly one datagram: its bytes are copied into MS for
            // handleReceive, then MS and remoteEP are replaced so the next datagram starts from an
            // empty stream and a wildcard sender. An empty datagram is skipped and the receive
            // re-armed.
            ReceiveState workerState = (ReceiveState)ar.AsyncState;
            Socket workSocket = workerState.WorkSocket;

            try
            {
                int bytesRead = workSocket.EndReceiveFrom(ar, ref workerState.remoteEP);
                if (bytesRead > 0)
                {
                    workerState.MS.Write(workerState.Buffer, 0, bytesRead);
                    workerState.stunClient.handleReceive(workerState);
                    workerState.MS = new MemoryStream();
                    workerState.remoteEP = new IPEndPoint(IPAddress.Any, 0);
                    workSocket.BeginReceiveFrom(workerState.Buffer, 0, ReceiveState.BufferSize, SocketFlags.None,
                        ref workerState.remoteEP, new AsyncCallback(ReceiveCallback), workerState);

                }
                else
                {
                    workerState.remoteEP = new IPEndPoint(IPAddress.Any, 0);
                    workSocket.BeginReceiveFrom(workerState.Buffer, 0, ReceiveState.BufferSize, SocketFlags.None,
                        ref workerState.remoteEP, new AsyncCallback(ReceiveCallback), workerState);
                }
            }
            catch (Exception)
            {
                // Dispose closed the socket: the receive loop ends here.
                if (workSocket.SafeHandle.IsClosed)
                {
                    return;
                }
                // Any other receive error re-arms the receive, so one bad datagram does not end
                // the loop.
                workerState.remoteEP = new IPEndPoint(IPAddress.Any, 0);
                workSocket.BeginReceiveFrom(workerState.Buffer, 0, ReceiveState.BufferSize, SocketFlags.None,
                    ref workerState.remoteEP, new AsyncCallback(ReceiveCallback), workerState);
            }
        }

        //处理接收到的数据
        private void handleReceive(ReceiveState state)
        {
            // Accepts packets only from a registered peer's address, whatever the port, or from
            // private and loopback senders as isInnerIP defines them. The frame is read as a
            // 2-byte length, one skipped byte and a 2-byte head, where the length counts every
            // byte after the length field, so the payload is length - 3 bytes. Example: length 10
            // needs a datagram of at least 12 bytes and gives 7 payload bytes from offset 5;
            // shorter or inconsistent frames are ignored.
            long length = state.MS.Length;
            string ipAddr = ((IPEndPoint)state.remoteEP).Address.ToString();

            if (state.allowedEPs.Contains(ipAddr) || isInnerIP(ipAddr))//受信任的包
            {
                if (length >= 5)
                {
                    byte[] len = new byte[2];
                    byte[] head = new byte[2];

                    MemoryStream ms = state.MS;
                    ms.Position = 0;
                    ms.Read(len, 0, len.Length);
                    ms.ReadByte();
                    ms.Read(head, 0, head.Length);

                    ushort packLength = (ushort)TypeConvert.getShort(len, true);
                    ushort packHead = (ushort)TypeConvert.getShort(head, true);

                    if (packLength >= 3 && length >= packLength + 2)
                    {
                        byte[] data = new byte[packLength - 3];
                        ms.Read(data, 0, packLength - 3);
                        
                        // Packets with either of these heads queue their sender endpoint for
                        // OneDirectPunchingOK; other heads go no further here.
                        if (packHead == 15057 || packHead == 15059)
                        {
                            lock (this.syncObj)
                            {
                                this.tmpSymmetricClientEP.Enqueue(state.remoteEP);
                            }
                        }
                    }
                }
            }
        }

        //初始化
        private static void InitSocketAndGetNetType(object ob)
        {
            // Runs once on the thread started by the constructor. It first resets the public and
            // local fields to placeholders, then fills localAddr and localPort from the bound
            // socket and the public endpoint from the STUN result. isInitialized is set at the end
            // of the normal path and in the catch, where exceptionInfo holds the error text.
            STUN_Client client = (STUN_Client)ob;

            try
            {
                client.netType = STUN_NetType.UdpBlocked;
                client.publicAddr = "0.0.0.0";
                client.publicPort = 0;
                client.localAddr = "0.0.0.0";
                client.localPort = 0;

                if (string.IsNullOrEmpty(client.stunServerAddr))
                {
                    client.exceptionInfo = "Please specify STUN server !";
                    return;
                }

                Socket socket = client.mSocket;
                client.localAddr = client.GetLocalIP();
                client.localPort = ((IPEndPoint)client.mSocket.LocalEndPoint).Port;

                STUN_Result result = client.Query(client.stunServerAddr, client.stunServerPort, socket);

                if (result.NetType != STUN_NetType.UdpBlocked)
                {
                    client.netType = result.NetType;
                    client.publicAddr = result.PublicEndPoint.Address.ToString();
                    client.publicPort = result.PublicEndPoint.Port;
                }

                lock (client.syncObj)
                {
                    client.isInitialized = true;
                }
            }
            catch (Exception e)
            {
                client.exceptionInfo = "Error: " + e.ToString();
                lock (client.syncObj)
                {
                    client.isInitialized = true;
                }
            }
        }

        /// <summary>
        /// Classifies the NAT with binding requests to the server's first DNS address, over the
        /// caller's socket so the mapping tested is that socket's. A plain request comes first, and
        /// no answer means UDP is blocked. If the mapped address equals our local endpoint there is
        /// no NAT, and a change-IP-and-port request separates open internet from a symmetric
        /// firewall; otherwise an answer to that request means full cone. Else a plain request to
        /// the server's alternate address that yields a different mapping means symmetric, and a
        /// change-port-only request there separates restricted cone from port-restricted cone.
        /// </summary>
        public STUN_Result Query(string host, int port, Socket socket)
        {
            if (host == null)
            {
                throw new ArgumentNullException("host");
            }
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }
            if (port < 1)
            {
                throw new ArgumentException("Port value must be >= 1 !");
            }
            if (socket.ProtocolType != ProtocolType.Udp)
            {
                throw new ArgumentException("Socket must be UDP socket !");
            }

            IPEndPoint remoteEndPoint = new IPEndPoint(System.Net.Dns.GetHostAddresses(host)[0], port);
            socket.ReceiveTimeout = 30000;
            socket.SendTimeout = 30000;

            STUN_Message req = new STUN_Message();
            req.Type = STUN_MessageType.BindingRequest;
            STUN_Message response = this.DoTransaction(req, socket, remoteEndPoint);

            // UDP blocked or abnormal UDP firewall.
            if (response == null)
            {
                return new STUN_Result(STUN_NetType.UdpBlocked, null);
            }
            STUN_Message test2 = new STUN_Message();
            test2.Type = STUN_MessageType.BindingRequest;
            test2.ChangeRequest = new STUN_t_ChangeRequest(true, true);

            if (socket.LocalEndPoint.Equals(response.MappedAddress))
            {
                // No NAT.
                // Server has 2 IP addresses or in other words 2 network interface cards, so it can test do we have abnormal UDP firewall.
                STUN_Message test3 = DoTransaction(test2, socket, remoteEndPoint);
                if (test3 != null)
                {
                    return new STUN_Result(STUN_NetType.OpenInternet, response.MappedAddress);
                }
                else
                {
                    return new STUN_Result(STUN_NetType.SymmetricUdpFirewall, response.MappedAddress);
                }
            }

            STUN_Message test3a = this.DoTransaction(test2, socket, remoteEndPoint);

            // Full cone NAT, we finished.
            if (test3a != null)
            {
                return new STUN_Result(STUN_NetType.FullCone, response.MappedAddress);
            }

            STUN_Message test1b = new STUN_Message();
            test1b.Type = STUN_MessageType.BindingRequest;
            STUN_Message test2b = this.DoTransaction(test1b, socket, response.ChangedAddress);

            if (test2b == null)
            {
                // Without an answer from the alternate address the type can't be decided; the
                // detection thread's catch records this error.
                throw new Exception("STUN Test I(II) dind't get resonse !");
            }

            // Test I(II) Mapped address is different, Symmetric NAT.
            if (!test2b.MappedAddress.Equals(response.MappedAddress))
            {
                return new STUN_Result(STUN_NetType.Symmetric, response.MappedAddress);
            }

            STUN_Message test3b = new STUN_Message();
            test3b.Type = STUN_MessageType.BindingRequest;
            test3b.ChangeRequest = new STUN_t_ChangeRequest(false, true);

            STUN_Message test3c = this.DoTransaction(test3b, socket, response.ChangedAddress);

            // Ip restricted NAT
            if (test3c != null)
            {
                return new STUN_Result(STUN_NetType.RestrictedCone, response.MappedAddress);
            }

            // Port restricted NAT
            return new STUN_Result(STUN_NetType.PortRestrictedCone, response.MappedAddress);
        }       


        // 给目标IP地址和端口发请求，直到收到应答之后，得到本地公开的IP地址、端口
        private STUN_Message DoTransaction(STUN_Message request, Socket socket, IPEndPoint remoteEndPoint)
        {
            // Resends the request each round and polls up to one second (the Poll argument is in
            // microseconds) until 3.2 seconds have passed since the start, so about four sends go
            // out when nothing answers. Replies with another transaction id and any socket or
            // parse error are ignored and the loop goes on; null means no matching reply in time.
            // Replies are read into a 512-byte buffer.
            byte[] requestData = request.ToByteData();
            DateTime startTime = DateTime.Now;
            while (startTime.AddSeconds(3.2) > DateTime.Now)
            {
                try
                {
                    socket.SendTo(requestData, remoteEndPoint);
                    if (socket.Poll(1000 * 1000, SelectMode.SelectRead))
                    {
                        byte[] receiveBuffer = new byte[512];
                        EndPoint receivedFrom = new IPEndPoint(IPAddress.Any, 0);
                        socket.ReceiveFrom(receiveBuffer, ref receivedFrom);
                        STUN_Message message = new STUN_Message();
                        message.Parse(receiveBuffer);
                        Guid id = request.TransactionID;
                        if (id.Equals(message.TransactionID))
                        {
                            return message;
                        }
                    }
                } 
                catch
                {

                }
            }
            return null;
        }


        // 获得局域网IP
        public String GetLocalIP()
        {
            string strLocalIP = IPAddress.Loopback.ToString();

            try
            {
                string strHostName = Dns.GetHostName();
                IPHostEntry iPHostEntry = Dns.GetHostEntry(strHostName);
                foreach (IPAddress iPAddress in iPHostEntry.AddressList)
                {
                    if (IsValidAddress(iPAddress.ToString()))
                    {
                        strLocalIP = iPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return strLocalIP;
        }

        //检查IP是否有效
        private bool IsValidAddress(string ip)
        {
            IPAddress address;
            return IPAddress.TryParse(ip, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        //获得公网IP
        public String GetInternetIP(){
			// Asks a public web page for this host's address and takes up to 15 characters after
			// its first '[', the length of the longest dotted IPv4 text, removing ']', spaces and
			// '<'. Any failure, including a page too short to cut, is logged and gives 0.0.0.0.
			try
			{
				string url = "http://www.ip138.com/ip2city.asp";
				Uri uri = new Uri(url);
				WebRequest webreq = WebRequest.Create(uri);
				Stream s = webreq.GetResponse().GetResponseStream();
				StreamReader sr = new StreamReader(s, System.Text.Encoding.Default);
				string all = sr.ReadToEnd();
				sr.Close();
				int start = all.IndexOf("[") + 1;
				string tempip = all.Substring(start, 15);
				return tempip.Replace("]", "").Replace(" ", "").Replace("<", "");
			}catch(Exception e){
				UnityEngine.Debug.Log("retrieve ip from ip138.com exception"+e);
				return "0.0.0.0";
			}
        }

        //ip是否在指定范围内
        private bool isInner(uint userIp, uint begin, uint end)
        {
            // Inclusive at both ends; addresses compare as the unsigned integers built by
            // IPAddressToLong.
            return (userIp >= begin) && (userIp <= end);
        }

        //ip是否为内网地址
        private bool isInnerIP(string IPAddr)
        {
            uint lIP = IPAddressToLong(IPAddr);

            uint aBegin = IPAddressToLong("10.0.0.0");
            uint aEnd = IPAddressToLong("10.255.255.255");

            uint bBegin = IPAddressToLong("172.16.0.0");
            uint bEnd = IPAddressToLong("172.31.255.255");

            uint cBegin = IPAddressToLong("192.168.0.0");
            uint cEnd = IPAddressToLong("192.168.255.255");

            return (isInner(lIP, aBegin, aEnd) || isInner(lIP, bBegin, bEnd) || isInner(lIP, cBegin, cEnd) || IPAddr.Equals("127.0.0.1"));
        }

        //ip地址转换
        private uint IPAddressToLong(string IPAddr)
        {
            IPAddress ip = IPAddress.Parse(IPAddr);
            byte[] bytes = ip.GetAddressBytes();


            uint result = 0;

            result = ((uint)bytes[0]) << 24;
            result += ((uint)bytes[1]) << 16;
            result += ((uint)bytes[2]) << 8;
            result += (uint)bytes[3];

            return result;
        }


        //转换成ip字符串
        private string Bytes2AddrString(byte[] Bytes)
        {
            // Four bytes give IPv4 text and sixteen give IPv6; other lengths make the IPAddress
            // constructor throw.
            IPAddress ip = new IPAddress(Bytes);
            return ip.ToString();
        }

        //转换成ip字符串
        private String Int2IP(UInt32 ipCode)
        {
            Byte bpr1;
            Byte bpr2;
            Byte bpr3;
            Byte bpr4;
            // Masks each byte out of the integer from the top down, the reverse of
            // IPAddressToLong: 0xC0A80102 gives 192.168.1.2.
            bpr1 = (Byte)((ipCode & 4278190080) >> 24);
            bpr2 = (Byte)((ipCode & 16711680) >> 16);
            bpr3 = (Byte)((ipCode & 65280) >> 8);
            bpr4 = (Byte)((ipCode & 255));
            return String.Format("{0}.{1}.{2}.{3}", bpr1, bpr2, bpr3, bpr4);
        }

        //转换成ip
        private UInt32 IP2Int(String ipStr)
        {
            string[] ipArr = ipStr.Split(new char[] { '.' });

            UInt32 ip = 0xFFFFFF00 | Byte.Parse(ipArr[3]);
            ip = ip & 0xFFFF00FF | (uint.Parse(ipArr[2]) << 8);
            ip = ip & 0xFF00FFFF | (uint.Parse(ipArr[1]) << 16);
            ip = ip & 0x00FFFFFF | (uint.Parse(ipArr[0]) << 24);

            return ip;
        }
    }
}
