using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// NetMgr against the game server stand-in (TestEnv's, on free loopback ports), found through
// ServerCfg.txt as PathMgr reads it; frames come back to listeners in the tick (LateUpdate).
public class NetTests : IDisposable
{
    readonly List<string> logs = new List<string>();

    public NetTests()
    {
        TestEnv.Fresh();
        new GameObject("Main").AddComponent<TickMgr>().Init();
        NetMgr.Inst.Close();
        Application.logMessageReceivedThreaded += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceivedThreaded -= OnLog;
        NetMgr.Inst.Close();
        LuaScriptMgr.Instance.Destroy();
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (logs) logs.Add(condition);
    }

    bool Logged(string text)
    {
        lock (logs) return logs.Exists(l => l.Contains(text));
    }

    static byte[] Frame(int cmd, string body)
    {
        PackStream ps = new PackStream();
        ps.WriteUint16((ushort)(body.Length + 3));
        ps.WriteUint8(0);
        ps.WriteUint16((ushort)cmd);
        foreach (char c in body) ps.WriteUint8((byte)c);
        return ps.ToArray();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FrameSentComesBackToTheLuaListenerOfItsCommand(bool async)
    {
        LuaScriptMgr lua = LuaScriptMgr.Instance;
        lua.DoString(@"got = ''
            NetMgr.Inst:AddListener(10062, LuaHelper.NetAction(function(cmd, buf)
                got = got .. cmd .. ':' .. table.concat({string.byte(buf, 1, -1)}, ',') .. ';'
            end))");
        int port = int.Parse(PathMgr.Inst.AppSeverPort);
        if (async)
        {
            bool? ok = null;
            Assert.True(NetMgr.Inst.ConnectAsync(PathMgr.Inst.AppSeverAddress, port, delegate(bool b) { ok = b; }));
            Assert.True(EngineHost.RunUntil(() => ok != null) && ok.Value);
        }
        else
            Assert.True(NetMgr.Inst.Connect(PathMgr.Inst.AppSeverAddress, port));

        GameObject.Find("Main").AddComponent<GuiTextDebug>();
        GUI.Press("CloseSocket");   // builds the cmd 10062 frame with PackStream and hands it to SendByte
        Assert.True(EngineHost.RunUntil(() => (string)lua.DoString("return got")[0] != ""));
        Assert.Equal("10062:1;", lua.DoString("return got")[0]);

        NetMgr old = NetMgr.Inst;
        old.Close();
        Assert.False(old.Connected());
        Assert.NotSame(old, NetMgr.Inst);
    }

    // The started game's Lua connects to port and collects what comes back to the listeners of 10070 and 10071.
    static LuaScriptMgr StartAndListen(int port)
    {
        Assert.True(TestEnv.StartGame());
        LuaScriptMgr lua = LuaScriptMgr.Instance;
        lua.DoString(@"got = ''
            local function listen(cmd, buf) got = got .. cmd .. ':' .. table.concat({string.byte(buf, 1, -1)}, ',') .. ';' end
            NetMgr.Inst:AddListener(10070, LuaHelper.NetAction(listen))
            NetMgr.Inst:AddListener(10071, LuaHelper.NetAction(listen))
            assert(NetMgr.Inst:Connect('127.0.0.1', " + port + "))");
        return lua;
    }

    [Fact]
    public void PackStreamAndSendFromLuaComeBackFromTheEchoServer()
    {
        LuaScriptMgr lua = StartAndListen(TestEnv.TcpPort);
        lua.DoString(@"local ps = PackStream.New()
            ps:WriteUint16(5) ps:WriteUint8(0) ps:WriteUint16(10070) ps:WriteInt8(-1) ps:WriteUint8(200)
            NetMgr.Inst:SendByte(ps)
            NetMgr.Inst:Send(10071, 'body')");
        Assert.True(EngineHost.RunUntil(() => ((string)lua.DoString("return got")[0]).EndsWith("10071:98,111,100,121;")));
        Assert.Equal("10070:255,200;10071:98,111,100,121;", lua.DoString("return got")[0]);
    }

    // Sends made while a big one is still going out wait in the queue and leave as one batch; Send
    // frames its body (a Lua string or a byte array) as SendByte's frames are framed.
    [Fact]
    public void SendsQueuedBehindAPendingSendLeaveBatchedAndComeBackEachToItsListener()
    {
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Server.ReceiveBufferSize = 4096;   // a server that reads nothing yet holds the big frame back
        peer.Start();
        LuaScriptMgr lua = StartAndListen(((IPEndPoint)peer.LocalEndpoint).Port);
        Socket s = peer.AcceptSocket();
        lua.DoString(@"NetMgr.Inst:AddListener(10072, LuaHelper.NetAction(function(cmd, buf) got = got .. cmd .. ':' .. #buf .. ';' end))
            NetMgr.Inst:Send(10072, string.rep('x', 60000))
            local ps = PackStream.New()
            ps:WriteUint16(4) ps:WriteUint8(0) ps:WriteUint16(10070) ps:WriteUint8(1)
            local body = PackStream.New()
            body:WriteUint16(258)
            NetMgr.Inst:Send(10071, 'a')
            NetMgr.Inst:SendByte(ps)
            NetMgr.Inst:Send(10071, body:ToArray())");
        byte[] buf = new byte[65536];
        Assert.True(EngineHost.RunUntil(() =>
        {
            while (s.Available > 0) s.Send(buf, s.Receive(buf), SocketFlags.None);   // now it echoes, as the game server does
            return ((string)lua.DoString("return got")[0]).Split(';').Length > 4;
        }));
        Assert.Equal("10072:60000;10071:97;10070:1;10071:1,2;", lua.DoString("return got")[0]);
        s.Close();
        peer.Stop();
    }

    class Handler : ISocketHandler
    {
        public List<string> got = new List<string>();
        public void Handle(int cmd, byte[] data) { got.Add(cmd + ":" + Encoding.ASCII.GetString(data)); }
    }

    // Also: a C# handler of RegisterListener gets its command, and the server closing is noticed.
    [Fact]
    public void FramesAreCutFromTheStreamAndBadLengthsResync()
    {
        List<string> got = new List<string>();
        NetMgr.Inst.AddListener(7, delegate(int cmd, LuaStringBuffer b) { got.Add(Encoding.ASCII.GetString(b.buffer)); });
        Handler handler = new Handler();
        NetMgr.Inst.RegisterListener(9, handler);
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        Assert.True(NetMgr.Inst.Connect("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port));
        Socket s = peer.AcceptSocket();
        byte[] a = Frame(7, "a"), b = Frame(7, "bb"), c = Frame(7, "ccc");

        byte[] first = new byte[a.Length + b.Length + 4];   // two frames and the head of a third in one read
        a.CopyTo(first, 0);
        b.CopyTo(first, a.Length);
        Array.Copy(c, 0, first, a.Length + b.Length, 4);
        s.Send(first);
        Assert.True(EngineHost.RunUntil(() => got.Count == 2));
        Thread.Sleep(50);
        s.Send(c, 4, c.Length - 4, 0);   // the rest in a later read
        Assert.True(EngineHost.RunUntil(() => got.Count == 3));

        s.Send(new byte[] { 0, 2, 0, 0, 7 });   // a length under 3 drops what is buffered
        Assert.True(EngineHost.RunUntil(() => Logged("Invalid packet length 2")));
        byte[] d = Frame(7, "d"), x = Frame(8, "x");
        s.Send(d);
        s.Send(x);
        s.Send(Frame(9, "y"));
        Assert.True(EngineHost.RunUntil(() => got.Count == 4 && Logged("收到没有注册处理函数的消息8") && handler.got.Count == 1));
        Assert.Equal(new[] { "a", "bb", "ccc", "d" }, got);
        Assert.Equal("9:y", handler.got[0]);
        Assert.False(Logged("收到没有注册处理函数的消息9"));
        s.Close();
        Assert.True(EngineHost.RunUntil(() => !NetMgr.Inst.Connected(), 1000));
        peer.Stop();
    }

    // Close while a batch is going out, then a new connection sends: the send loop ends after its
    // batch (a log that throws ends a loop that would run on over an empty queue).
    [Fact]
    public void CloseDuringASendLeavesTheNextConnectionsSendLoopWhole()
    {
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Server.ReceiveBufferSize = 4096;   // reads nothing, so the big frame stays in flight
        peer.Start();
        Assert.True(NetMgr.Inst.Connect("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port));
        NetMgr.Inst.Send(10072, new byte[60000]);
        EngineHost.RunFrames(3);
        NetMgr.Inst.Close();

        List<string> got = new List<string>();
        NetMgr.Inst.AddListener(7, delegate(int cmd, LuaStringBuffer b) { got.Add(Encoding.ASCII.GetString(b.buffer)); });
        Assert.True(NetMgr.Inst.Connect("127.0.0.1", TestEnv.TcpPort));
        Application.LogCallback stop = delegate(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Log && condition.Contains("不应该出现Queue为空")) throw new InvalidOperationException(condition);
        };
        Application.logMessageReceivedThreaded += stop;
        NetMgr.Inst.Send(7, "z");
        bool echoed = EngineHost.RunUntil(() => got.Count == 1);
        Application.logMessageReceivedThreaded -= stop;
        NetMgr.Inst.Release();   // clears the static count, so a fault here reaches no later test
        Assert.True(echoed);
        Assert.False(Logged("不应该出现Queue为空"));
        peer.Stop();
    }

    class Batcher : NetMgr
    {
        public void Queue(int size, byte fill)
        {
            PackageOut p = new PackageOut();
            p.dataByte = new byte[size];
            for (int i = 0; i < size; i++) p.dataByte[i] = fill;
            sendRequestQueue.Enqueue(p);
        }

        public byte[] Pack() { return TryPackPacket(); }
    }

    [Fact]
    public void BatchesStayUnderPackSizeAndKeepPacketsWhole()
    {
        Batcher net = new Batcher();
        net.Queue(3000, 1); net.Queue(3000, 2); net.Queue(3000, 3); net.Queue(9000, 4);
        byte[] batch = net.Pack();   // 3000+3000 join; the third would reach 9000
        Assert.Equal(new[] { 6000, 1, 2 }, new[] { batch.Length, batch[2999], batch[3000] });
        Assert.Equal(3000, net.Pack().Length);
        Assert.Equal(9000, net.Pack().Length);   // a single packet goes whole even over the limit
    }

    [Fact]
    public void ConnectWhileTheServerIsDownGivesTheErrorPath()
    {
        TestEnv.StopServer();
        try
        {
            bool? ok = null;
            NetMgr.Inst.ConnectAsync("127.0.0.1", TestEnv.TcpPort, delegate(bool b) { ok = b; });
            Assert.True(EngineHost.RunUntil(() => ok != null));
            Assert.False(ok.Value);
            Assert.False(NetMgr.Inst.Connect("127.0.0.1", TestEnv.TcpPort));   // the failing callback ends the wait
            EngineHost.Frame();
            Assert.True(Logged("链接异常，请重试"));
        }
        finally
        {
            TestEnv.StartServer();
        }
    }
}
