/*
 * Maintains one TCP connection: it connects either by blocking with an 8-second wait or through a
 * coroutine polled each frame. It then reads on thread-pool callbacks that cut the byte stream
 * into length-prefixed packets and queue them under a lock. Update runs on the main thread each
 * late update and drains that queue, passing each packet to a Lua listener or, failing that, a
 * registered ISocketHandler. Outgoing packets go into a staging queue; a coroutine swaps it with
 * the working queue, joins small packets into batches under 8000 bytes and waits for each send to
 * complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using System.Runtime.InteropServices;

public class NetMgr : ITick
{
    private Socket mSocket;
    /// <summary>
    /// Holds the first error recorded by SetErrorCode; 0 means none, and Update resets it to 0
    /// after logging a timeout or exception.
    /// </summary>
    private int errorCode;
    /// <summary>
    /// Set by either connect path once EndConnect succeeds; Connect reads it after its wait to tell
    /// success from failure.
    /// </summary>
    private bool isConnect;
    /// <summary>
    /// True while DoConnectAsync runs, so ConnectAsync refuses to start a second attempt.
    /// </summary>
    private bool isInConnect;

    /// <summary>
    /// Applied as the socket's send buffer size after connecting.
    /// </summary>
    private const int ALLOWED_MAX_PACKET_LEN = 8192;
    /// <summary>
    /// Batching limit for TryPackPacket: a request joins a batch only while the running total stays
    /// strictly below 8000 bytes.
    /// </summary>
    private const int PACK_PACKAT_SIZE = 8000;

    /// <summary>
    /// Static count of queued requests not yet sent, across queue swaps; reset by Release and by a
    /// Close that stops a send.
    /// </summary>
    static int sendRequestCounter;
    /// <summary>
    /// True from the start of a send coroutine until it finds no requests left; SendPackage and
    /// Update start a new coroutine only while it is false.
    /// </summary>
    bool isInSend;

    [DllImport("__Internal")]
    private static extern string SynthesizeIPv6Addr(string IPv4Addr);
    //Socket handleFuncions
    private IDictionary<int, ISocketHandler> callBacks = new Dictionary<int, ISocketHandler>();
    /// <summary>
    /// One multicast delegate per command code; Update tries these before callBacks, so a Lua
    /// listener hides a C# handler for the same code.
    /// </summary>
    private IDictionary<int, Action<int, LuaStringBuffer>> luaCallBacks = new Dictionary<int, Action<int, LuaStringBuffer>>();

    /// <summary>
    /// Filled by handleReceive on the receive thread and drained by Update on the main thread;
    /// every access locks on the queue itself.
    /// </summary>
    private Queue<PackageIn> mHandleQueue = new Queue<PackageIn>();

    /// <summary>
    /// Signalled by ConnectCallback on both success and failure, so a blocked Connect wakes at once
    /// instead of waiting out the timeout.
    /// </summary>
    private ManualResetEvent connectDone = new ManualResetEvent(false);
 

    #region 对象初始化，和数据发送与接收

    #region 单例


    public NetMgr()
    {
        TickMgr.Inst.AddLateUpdate(this);
    }

    private static NetMgr _inst = null;

    public static NetMgr Inst
    {
        // Created on first access without locking; after Close sets _inst to null, the next access
        // builds and registers a new instance.
        get { return _inst == null ? _inst = new NetMgr() : _inst; }
    }

    #endregion
    UnityEngine.Coroutine sendCoroutine;
    #region 网络链接函数

    public bool ConnectAsync(string ip, int port,UnityEngine.Events.UnityAction<bool> callback)
    {
        // Returns false without doing anything while an async connect is running; otherwise it
        // returns true at once and reports the outcome later through callback.
        if (!isInConnect)
        {
            TickMgr.Inst.StartCoroutine(DoConnectAsync(ip, port, callback));
            return true;
        }
        else
        {
            return false;
        }
    }

    private IEnumerator DoConnectAsync(string ip, int port, UnityEngine.Events.UnityAction<bool> callback)
    {
        isInConnect = true;
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        mSocket = socket;
        // No completion callback is given; the loop below polls IsCompleted once per frame, so the
        // main thread is never blocked.
        IAsyncResult result = mSocket.BeginConnect(ip,port, null, null);
        while (!result.IsCompleted)
        {
            yield return 0;
        }
        try
        {
            socket.EndConnect(result);
            socket.SendBufferSize = ALLOWED_MAX_PACKET_LEN;
            isConnect = true;
            Debug.Log("DoConnectAsync ok");
        }
        catch (Exception e)
        {
            Debug.Log("DoConnectAsync exception:" + e.ToString());
            isConnect = false;
        }
        // callback runs on the main thread; isInConnect is cleared only after it returns, so a
        // ConnectAsync from inside callback returns false.
        callback(isConnect);
        isInConnect = false;
        // After a failed connect, Connected() is false and Receive does nothing.
        Receive();
    }

    /// <summary>
    ///  同步链接
    /// </summary>
    public bool Connect(string ip, int port)
    {
        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        if (mSocket != null && !mSocket.Connected)
        {
            try
            {
                // Reset before BeginConnect so a signal left over from an earlier attempt cannot
                // end the wait early.
                connectDone.Reset();
                mSocket.BeginConnect(ip, port, new AsyncCallback(ConnectCallback), mSocket);
                // Blocks the calling thread for up to 8000 ms and returns true as soon as
                // ConnectCallback signals, whether the connect succeeded or not.
                bool connectSuccess = connectDone.WaitOne(8000, false);
                mSocket.SendBufferSize = ALLOWED_MAX_PACKET_LEN;
                if (!connectSuccess || !isConnect)
                {
                    // A failed connect signals with isConnect false; one that completes just
                    // after the timeout counts as success.
                    if(!isConnect)
                    {
                        SetErrorCode(NetConst.ERR_TIMEOUT);
                        return false;
                    }
                }
                // Reached whenever isConnect is true, even after a timed-out wait.
                Receive();
            }
            catch (Exception e)
            {
                
                Debug.Log("socket connect exception " + e+" Connected "+mSocket.Connected);
                return false;
            }

        }
        else
        {
            Debug.Log("Warning Socket Connect Exception !");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs on a thread-pool thread when BeginConnect finishes; it records the result in isConnect
    /// and signals connectDone on both paths so Connect stops waiting.
    /// </summary>
    void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndConnect(ar);
            isConnect = true;
            connectDone.Set();
        }
        catch (Exception e)
        {
            isConnect = false;
            SetErrorCode(NetConst.ERR_EXCEPTION);
            Debug.Log("ConnectCallback Exception !" + e);
            connectDone.Set();
        }
    }
    void SetErrorCode(int errCode)
    {
        // Keeps the first error until Update resets errorCode to 0. Example: a timeout recorded
        // after an exception code leaves the exception code in place.
        if(errorCode==0)
        {
            errorCode = errCode;
        }
    }
    public void DisConnect()
    {
        // The Connected() check can Poll for up to 5 ms; Disconnect(false) leaves the socket
        // unusable for a new connect.
        if (mSocket != null && Connected())
        {
             mSocket.Disconnect(false);
        }
    }

    public void Close()
    {
        // Stops the send coroutine so it does not keep using the socket after disconnect; the
        // static count of its unsent requests goes with it.
        if(isInSend&&sendCoroutine!=null)
        {
            TickMgr.Inst.StopCoroutine(sendCoroutine);
            sendCoroutine = null;
            sendRequestCounter = 0;
        }

        DisConnect();
        // The next Inst access builds a new NetMgr; listeners and queued data stay with this old
        // instance.
        _inst = null;
    }

    /// <summary>
    /// Resets flags, the error code and all three queues without disconnecting the socket; the
    /// reference is only dropped.
    /// </summary>
    public void Release()
    {
        mSocket = null;
        mHandleQueue.Clear();
        sendQuene.Clear();
        errorCode = 0;
        isInConnect = false;
        isConnect = false;
        sendRequestQueue.Clear();
        sendRequestCounter = 0;
        isInSend = false;
    }
    #endregion

    #region 协议注册，通信接口
    public void SetSocket(Socket socket)
    {
        mSocket = socket;
    }
    #region CS接口

    public void RegisterListener(int cmdCode, ISocketHandler handler)
    {
        // The first handler for a code is kept and later registrations are logged and ignored, so
        // UnRegisterListener must come before a replacement.
        if (!callBacks.ContainsKey(cmdCode))
        {
            callBacks[cmdCode] = handler;
        }
        else
        {
            Debug.Log("Warning " + cmdCode + " Already Registed !");
        }
    }
    public void UnRegisterListener(int cmdCode)
    {
        if (callBacks.ContainsKey(cmdCode))
        {
            callBacks.Remove(cmdCode);
        }
    }
    #endregion
    #region Lua接口
    public void AddListener(int cmdCode, Action<int, LuaStringBuffer> func)
    {
        // Handlers for the same code combine into one multicast delegate, and each one runs, in
        // the order added, for every packet.
        if (luaCallBacks.ContainsKey(cmdCode))
        {
            luaCallBacks[cmdCode] += func;
        }
        else
        {
            luaCallBacks[cmdCode] = func;
        }
    }

    public void RemoveListener(int cmdCode, Action<int, LuaStringBuffer> func)
    {
        if (luaCallBacks.ContainsKey(cmdCode))
        {
            luaCallBacks[cmdCode] -= func;
            // Once the last handler is removed the delegate is null, so the key is dropped and
            // Update's ContainsKey check stops matching.
            if (luaCallBacks[cmdCode] == null)
            {
                luaCallBacks.Remove(cmdCode);
            }
        }
    }
    #endregion

    #endregion

    #region 服务消息接收

    /// <summary>
    /// Starts the first read with a new StateObject, whose MS stream collects bytes across reads;
    /// does nothing when not connected.
    /// </summary>
    void Receive()
    {
        if (Connected())
        {
            try
            {
                StateObject state = new StateObject();
                state.WorkSocket = mSocket;
                state.Manager = this;
                mSocket.BeginReceive(state.Buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread; it re-arms itself after every read, so reading continues until
    /// the peer closes or an exception ends the loop.
    /// </summary>
    static void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            StateObject state = (StateObject)ar.AsyncState;
            Socket socket = state.WorkSocket;
            // Read data from the remote device. 
            int bytesRead = socket.EndReceive(ar);
            // A zero-byte read means the peer closed or the socket was disconnected; reading stops
            // and the socket is disconnected, so Connected() reports it.
            if (bytesRead > 0)
            {
                // Appends to the accumulated stream, so a packet split across reads is completed
                // by later ones.
                state.MS.Write(state.Buffer, 0, bytesRead);
                // Every complete packet is extracted before the next read is armed, so
                // handleReceive never runs twice at once for this state.
                state.Manager.handleReceive(state);
                socket.BeginReceive(state.Buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
            }
            else
            {
                state.Manager.DisConnect();
            }
        }
        catch (Exception e)
        {
            // Any exception, including one from a closed socket, ends the read loop here without
            // re-arming it.
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Copies input to output in 2000-byte chunks until Read returns 0, then flushes output.
    /// </summary>
    private void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[2000];
        int len;
        while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, len);
        }
        output.Flush();
    }

    /// <summary>
    /// Frame layout is a 2-byte length, 1 skipped byte, a 2-byte command and then the body. The
    /// length counts everything after itself, so a frame takes length + 2 bytes and its body length
    /// - 3. Example: length 10 gives a 12-byte frame with a 7-byte body; with 20 bytes buffered,
    /// one packet is queued and the other 8 bytes start a new stream.
    /// </summary>
    private void handleReceive(StateObject state)
    {
        long length = state.MS.Length;
        byte[] headLength = new byte[2];
        byte[] cmd = new byte[2];
        byte[] body, rest;
        MemoryStream ms;
        long position = state.MS.Position;
        // Five bytes make a header; with fewer, nothing can be parsed, and the loop waits for more
        // data.
        while (length >= 5)
        {
            ms = state.MS;
            // Each pass parses from the start, because consumed bytes are dropped by replacing
            // state.MS.
            ms.Position = 0;
            ms.Read(headLength, 0, headLength.Length);
            ms.ReadByte();
            ms.Read(cmd, 0, cmd.Length);

            ushort packetLength = (ushort)TypeConvert.getShort(headLength, true);
            ushort cmdCode = (ushort)TypeConvert.getShort(cmd, true);
            // A length below 3 cannot hold the skipped byte and command; the whole buffer is
            // discarded, including any bytes after the bad header.
            if (packetLength < 3)
            {
                Debug.LogWarning("Invalid packet length " + packetLength);
                state.MS = new MemoryStream();
                position = 0;
                break;
            }
            // An incomplete frame breaks out and leaves its bytes in place for the next read to
            // extend.
            if (length >= packetLength + 2)
            {
                body = new byte[packetLength - 3];
                ms.Read(body, 0, packetLength - 3);
                PackageIn package = new PackageIn();
                package.cmd = cmdCode;
                package.data = body;
                lock (mHandleQueue)
                    mHandleQueue.Enqueue(package);
                length = length - 2 - packetLength;
                if (length > 0)
                {
                    int restLength = Convert.ToInt32(length);
                    rest = new byte[restLength];
                    // ms still refers to the old stream, positioned just after the body, so this
                    // reads exactly the leftover bytes.
                    ms.Read(rest, 0, restLength);
                    state.MS = new MemoryStream();
                    state.MS.Write(rest, 0, restLength);
                    // position marks the end of the copied bytes, so the next Write appends after
                    // them.
                    position = restLength;
                }
                else
                {
                    state.MS = new MemoryStream();
                    position = 0;
                }
            }
            else
            {
                break;
            }
        }
        // Leaves the stream at the end of its data; if no frame was parsed, this restores the
        // position the receive callback wrote up to.
        state.MS.Position = position;
    }
    #endregion

    #region Update Senddata and HandlePackage


    /// <summary>
    /// Dispatches every queued packet, starts a send coroutine for packets queued while the
    /// previous one ran, and logs and clears a pending connect error.
    /// </summary>
    public void Update(int count, float deltaTime)
    {
        while (true)
        {
            PackageIn pkg = null;
            // The lock is held only for the dequeue, so handlers run without blocking the receive
            // thread.
            lock (mHandleQueue)
            {
                if (mHandleQueue.Count <= 0)
                {
                    break;
                }
                pkg = mHandleQueue.Dequeue();
            }

            int cmd = pkg.cmd;
            byte[] data = pkg.data;
            
            if (luaCallBacks.ContainsKey(cmd))
            {
                try
                {
                    Action<int, LuaStringBuffer> func = luaCallBacks[cmd];
                    // A handler exception is logged and the loop moves on to the next packet.
                    func(cmd, new LuaStringBuffer(data));
                }
                catch (Exception e)
                {
                    Debug.LogWarning(cmd + " Socket Handle : " + e);
                }
            }
            else if (callBacks.ContainsKey(cmd))
            {
                try
                {
                    callBacks[cmd].Handle(cmd, data);
                }
                catch (Exception e)
                {
                    Debug.LogWarning(cmd + " Socket Handle : " + e);
                }
            }
            else
            {
                Debug.LogWarning("收到没有注册处理函数的消息" + cmd);
            }
        }

        // SendPackage starts no coroutine while one runs, so packets queued meanwhile wait in
        // sendQuene until this check runs after isInSend drops to false.
        if(!isInSend&&sendQuene.Count>0)
        {
            isInSend = true;
            sendCoroutine = TickMgr.Inst.StartCoroutine(CoroutineSendRequest());
        }


        if( errorCode == NetConst.ERR_TIMEOUT)
        {
            // Cleared after logging so each error is reported once and SetErrorCode can record a
            // new one.
            errorCode = 0;
            Debug.Log("链接超时，请重试。(注意区分内、外网)");
        }

        if (errorCode == NetConst.ERR_EXCEPTION)
        {
            errorCode = 0;
            Debug.Log("链接异常，请重试");
        }
    }
    #endregion

    #region 发送数据
    // 批包
    private byte[] ByteAdd(byte[] pre, byte[] cur)
    {
        // Returns a new array holding pre followed by cur; neither input is changed.
        byte[] buf = new byte[pre.Length + cur.Length];
        Array.Copy(pre, 0, buf, 0, pre.Length);
        Array.Copy(cur, 0, buf, pre.Length, cur.Length);
        return buf;
    }
    /// <summary>
    /// Dequeues the first request, then keeps appending the following ones while the running total
    /// stays below 8000 bytes. Example: sizes 3000, 4000 and 2000 give 7000, then 9000 fails, so a
    /// 7000-byte batch is returned and the 2000-byte request stays queued. A single request over
    /// the limit is still returned alone.
    /// </summary>
    protected byte[] TryPackPacket()
    {
        if(sendRequestQueue.Count ==0 )
        {
            Debug.Log("在当前的调用环境下，不应该出现Queue为空的情况");
            return null;
        }

        if(sendRequestQueue.Count==1)
        {
            PackageOut packOutRequest = sendRequestQueue.Dequeue();
            return packOutRequest.dataByte;
        }
        else
        {
            bool complete = false;
            PackageOut packOutRequest = sendRequestQueue.Dequeue();
            byte[] retBuff = packOutRequest.dataByte;
            int total = retBuff.Length;

            while (!complete)
            {
                packOutRequest = sendRequestQueue.Peek();
                total =  packOutRequest.dataByte.Length + total;
                if (total < PACK_PACKAT_SIZE)
                {
                    retBuff = ByteAdd(retBuff,packOutRequest.dataByte);
                    sendRequestQueue.Dequeue();
                    if(sendRequestQueue.Count==0)
                    {
                        complete = true;
                    }
                }
                else
                {
                    complete = true;
                }
            }

            return retBuff;
        }

    }

    /// <summary>
    /// Staging queue filled by SendPackage; CoroutineSendRequest swaps it with sendRequestQueue
    /// when it starts.
    /// </summary>
    protected Queue<PackageOut> sendQuene = new Queue<PackageOut>();

    protected Queue<PackageOut> sendRequestQueue = new Queue<PackageOut>();

    /// <summary>
    /// Swaps the queues so packets queued during sending land in the other queue, then sends one
    /// batch at a time, yielding each frame until the current BeginSend completes.
    /// </summary>
    protected IEnumerator CoroutineSendRequest()
    {
        {
            Queue<PackageOut> temp = sendQuene;
            sendQuene = sendRequestQueue;
            sendRequestQueue = temp;

            // The loop stops once this static counter reaches 0.
            sendRequestCounter += sendRequestQueue.Count;
        }
        while (true)
        {
            if (sendRequestCounter <= 0)
            {
                isInSend = false;
                yield break;
            }
            int oriCount = sendRequestQueue.Count;
            {
                byte[] packByteArray = TryPackPacket();//发送队列中的数据取出，生成发送字节串
                // changeVal is minus (requests taken - 1), and the decrement after the send
                // removes one more, so the counter drops by the number taken. Example: with 5
                // queued and 3 packed, changeVal is -2, then -1, leaving 2.
                int changeVal = -1 * (oriCount - sendRequestQueue.Count - 1);
                if (changeVal != 0)
                {
                    sendRequestCounter += changeVal;
                }

                IAsyncResult result = null;
                try
                {
                    // mSocket is passed as the state so the completion lambda can call EndSend on
                    // it; failures there are only logged.
                    result = mSocket.BeginSend(packByteArray, 0, packByteArray.Length, 0, new AsyncCallback(
                       (IAsyncResult asyncRet) =>
                       {
                           try
                           {
                               Socket client = (Socket)asyncRet.AsyncState;
                               client.EndSend(asyncRet);
                           }
                           catch (Exception e)
                           {
                               Debug.Log(e.ToString());
                           }
                       }
                       ), mSocket);
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.Message + "\n" + e.StackTrace);
                }

                // If BeginSend threw, result is null and the loop moves on without waiting.
                while (result != null && !result.IsCompleted)
                {
                    yield return 0;
                }
                // Counted even when BeginSend failed.
                sendRequestCounter--;
            }
        }
    }
    private void SendPackage(PackageOut pkg)
    {
        sendQuene.Enqueue(pkg);
        if (isInSend==false)
        {
            isInSend = true;
            sendCoroutine = TickMgr.Inst.StartCoroutine(CoroutineSendRequest());
        }
    }

    public void SendByte(PackStream ps)
    {
        // While disconnected, nothing is queued and ps is reset, so its contents are lost.
        if (Connected())
        {
            byte[] data = ps.ToArray();
            PackageOut package = new PackageOut();
            package.dataByte = data;
            SendPackage(package);
        }
        else
        {
            ps.Reset();
        }
    }


    /// <summary>
    /// The body is a Lua string or a byte array; the queued PackageOut's dataByte is the frame of
    /// the command and body, so it can be batched with SendByte's frames.
    /// </summary>
    public void Send(short cmdCode, object proto)
    {
        if (Connected())
        {
            PackageOut package = new PackageOut();
            package.cmd = cmdCode;
            package.data = proto;
            SendPackage(package);
        }
    }
    #endregion

    static void SendCallback(IAsyncResult ar)
    {
        try
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndSend(ar);

        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    #region 状态校验
    /// <summary>
    /// Returns true when mSocket.Connected is true; otherwise IsSocketConnected also returns false,
    /// after a Poll of up to 5 ms.
    /// </summary>
    public bool Connected()
    {
        if (mSocket == null){
            return false;
        }
        if(!mSocket.Connected){
            return IsSocketConnected();
        }
      return (mSocket != null && mSocket.Connected);
    }

    public bool IsSocketConnected()
    {
        if (mSocket == null)
        {
            return false;
        }
        // Poll waits up to 5000 microseconds; a readable socket with no bytes available means the
        // peer closed the connection.
        bool bPing = mSocket.Poll(5000, SelectMode.SelectRead);
        bool connectState = (mSocket.Available == 0);
        if ((bPing && connectState) || !mSocket.Connected)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    #endregion

    #endregion
}
