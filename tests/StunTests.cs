/*
 * Runs STUN_Client against a local coturn, covering NAT type detection and then UDP frames between
 * clients that fire the punching callbacks. Every test body goes through OnLoopback, which either
 * runs the body in place or reruns just that test inside the 'stun' network namespace and fails
 * with the child's output. Detect polls isInitialized, so a client finishes detection before a
 * test uses its addresses. AddClientInfo registers peers, and StartReceive starts the receive loop
 * that OneDirectPunchingOK reads from.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using LumiSoft.Net.STUN.Client;
using Xunit;

// NAT detection and punching against Debian's coturn on 127.0.0.1/127.0.0.2:13478 (.ci/coturn.sh starts it).
public class StunTests
{
    const int CoturnPort = 13478;

    // STUN_Client binds to the host name's address: where that is not a loopback address the test
    // re-runs itself in the network namespace "stun" (only lo; .ci/coturn.sh makes it), so every
    // packet stays in 127.0.0.0/8.
    static void OnLoopback(Action body, [CallerMemberName] string test = null)
    {
        // GetUninitializedObject skips the constructor, so GetLocalIP is the only code that runs
        // on this instance.
        string localIP = ((STUN_Client)RuntimeHelpers.GetUninitializedObject(typeof(STUN_Client))).GetLocalIP();
        // The environment variable marks the child run inside the namespace, so that run executes
        // the body instead of spawning yet again.
        if (IPAddress.IsLoopback(IPAddress.Parse(localIP)) || Environment.GetEnvironmentVariable("STUN_IN_NETNS") != null)
        {
            body();
            return;
        }
        Assert.True(File.Exists("/run/netns/stun"), "the host name's address " + localIP + " is not loopback and there is no network namespace 'stun': run .ci/coturn.sh as root");
        // CallerMemberName supplies the calling test's name, so the filter reruns only that test
        // in the child.
        ProcessStartInfo psi = new ProcessStartInfo("ip", "netns exec stun dotnet test " + typeof(StunTests).Assembly.Location + " --filter FullyQualifiedName=StunTests." + test);
        psi.Environment["STUN_IN_NETNS"] = "1";
        psi.RedirectStandardOutput = true;
        Process p = Process.Start(psi);
        // The output is read to the end before WaitForExit, so a full pipe cannot stall the child;
        // the same output then becomes the failure message.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, "StunTests." + test + " failed in the network namespace 'stun':\n" + output);
    }

    static STUN_Client Detect(int port)
    {
        STUN_Client c = new STUN_Client("127.0.0.1", port);
        // Detection completes in the background, and isInitialized gets up to 20 s to become true.
        Assert.True(SpinWait.SpinUntil(() => c.isInitialized, 20000), "the NAT type detection did not finish");
        return c;
    }

    static STUN_Client DetectWithCoturn()
    {
        STUN_Client c = Detect(CoturnPort);
        // UdpBlocked here means coturn gave no answer, so the message points at the setup.
        Assert.True(c.netType != STUN_NetType.UdpBlocked, "coturn does not answer on 127.0.0.1:" + CoturnPort + ": run .ci/coturn.sh");
        return c;
    }

    [Fact]
    public void QueryAgainstCoturnFindsOpenInternet()
    {
        OnLoopback(() =>
        {
            STUN_Client c = DetectWithCoturn();
            // No NAT on loopback, and coturn answers the change-IP-and-port test from 127.0.0.2.
            Assert.Equal(STUN_NetType.OpenInternet, c.netType);
            // On loopback, the public endpoint coturn reports must be the socket's own address and
            // port.
            Assert.Equal(c.localAddr + ":" + c.localPort, c.publicAddr + ":" + c.publicPort);
            Assert.Null(c.exceptionInfo);
            c.Dispose();
        });
    }

    [Fact]
    public void NoServerGivesUdpBlocked()
    {
        OnLoopback(() =>
        {
            // Binding to port 0 and closing again yields a port with nothing listening. Every
            // request then goes unanswered, and detection ends as UdpBlocked with public address
            // 0.0.0.0.
            Socket free = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            free.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            int port = ((IPEndPoint)free.LocalEndPoint).Port;
            free.Close();

            STUN_Client c = Detect(port);
            Assert.Equal(STUN_NetType.UdpBlocked, c.netType);
            Assert.Equal("0.0.0.0", c.publicAddr);
            c.Dispose();
        });
    }

    [Fact]
    public void SendPackageReachesTheOtherReceiveLoop()
    {
        OnLoopback(() =>
        {
            TickMgr.Inst.Init();
            STUN_Client a = DetectWithCoturn();
            STUN_Client b = DetectWithCoturn();
            // Each client registers the other under the id it sends to: a knows b as 2, and b
            // knows a as 1.
            a.AddClientInfo(2, 2, b.netType, b.publicAddr, b.publicPort, b.localAddr, b.localPort, 0);
            b.AddClientInfo(1, 2, a.netType, a.publicAddr, a.publicPort, a.localAddr, a.localPort, 0);
            // Only b starts a receive loop; a only sends.
            b.StartReceive();

            // A frame: length after the length field (3), one byte, head 15057, no data.
            PackStream ps = new PackStream();
            ps.WriteUint16(3);
            ps.WriteUint8(0);
            ps.WriteUint16(15057);
            PackageOut pack = new PackageOut();
            pack.dataByte = ps.ToArray();
            a.SendPackage(2, pack);

            // b's receive loop queues the sender of a 15057 frame; OneDirectPunchingOK hands it on.
            string punched = null;
            // The callback is polled because the frame arrives on b's receive thread. Each poll
            // asks about sender 1.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                b.OneDirectPunchingOK(1, 1, (from, target, addr, port) => punched = addr + ":" + port);
                return punched != null;
            }, 5000), "b's receive loop got no 15057 frame");
            // With no NAT on loopback, the sender b sees is a's local endpoint.
            Assert.Equal(a.localAddr + ":" + a.localPort, punched);
            a.Dispose();
            b.Dispose();
        });
    }

    // Punch frames queued from two peers go each to its own peer; a sender the receive loop does
    // not trust (127.0.0.10: public, and a peer added after the loop started) is dropped.
    [Fact]
    public void PunchedEndPointsGoEachToTheirPeerAndUntrustedSendersAreDropped()
    {
        OnLoopback(() =>
        {
            TickMgr.Inst.Init();
            STUN_Client b = DetectWithCoturn();
            // Each peer is registered as Symmetric, with its bound address and port as both its
            // public and local endpoint.
            Func<int, string, UdpClient> peer = (id, addr) =>
            {
                UdpClient p = new UdpClient(new IPEndPoint(IPAddress.Parse(addr), 0));
                int port = ((IPEndPoint)p.Client.LocalEndPoint).Port;
                b.AddClientInfo(id, 2, STUN_NetType.Symmetric, addr, port, addr, port, 0);
                return p;
            };
            // Index 0 stays null so that peers[id] is the peer with that id. Peers 1 and 2 exist
            // before StartReceive; peer 3 is added only after it.
            UdpClient[] peers = { null, peer(1, "127.0.0.1"), peer(2, "127.0.0.2"), null };
            b.StartReceive();
            peers[3] = peer(3, "127.0.0.10");

            // 15059 >> 8 is 58 and 15059 & 255 is 211, giving length 3, byte 0 and head 15059.
            byte[] frame = { 0, 3, 0, 15059 >> 8, 15059 & 255 };
            IPEndPoint to = new IPEndPoint(IPAddress.Parse(b.localAddr), b.localPort);
            // Peers send in the order 3, 2, 1, so the wait below is for the last frame sent. Peers
            // 2 and 3 are then checked without a wait.
            for (int id = 3; id >= 1; id--)
                peers[id].Send(frame, frame.Length, to);
            string punched = null;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                b.OneDirectPunchingOK(0, 1, (from, target, addr, port) => punched = addr + ":" + port);
                return punched != null;
            }, 5000), "no punch frame for peer 1");
            Assert.Equal(peers[1].Client.LocalEndPoint.ToString(), punched);
            punched = null;
            b.OneDirectPunchingOK(0, 2, (from, target, addr, port) => punched = addr + ":" + port);
            Assert.Equal(peers[2].Client.LocalEndPoint.ToString(), punched);
            punched = null;
            b.OneDirectPunchingOK(0, 3, (from, target, addr, port) => punched = addr + ":" + port);
            Assert.Null(punched);
            b.Dispose();
            for (int id = 1; id <= 3; id++)
                peers[id].Close();
        });
    }

    [Fact]
    public void StopGuessTargetPortEndsGuessing()
    {
        OnLoopback(() =>
        {
            // The detected socket gets the registered port, and the guessed socket sits in the
            // middle of the range to be guessed.
            UdpClient detected = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            UdpClient guessed = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            int detectedPort = ((IPEndPoint)detected.Client.LocalEndPoint).Port;
            int guessedPort = ((IPEndPoint)guessed.Client.LocalEndPoint).Port;
            STUN_Client a = DetectWithCoturn();
            a.AddClientInfo(3, 2, STUN_NetType.Symmetric, "127.0.0.1", detectedPort, "127.0.0.1", detectedPort, 0);

            // One thread: the detected port first, then (a second later) the range guessedPort-1..guessedPort+1.
            PackStream ps = new PackStream();
            ps.WriteUint16(15058);
            a.UnidirectionGuessTargetPort(3, ps, 1, 1, guessedPort - 1, guessedPort + 1);
            IPEndPoint from = null;
            // The payload is the two bytes of 15058. Receiving exactly those bytes on the detected
            // port shows the first step has run.
            Assert.Equal(ps.ToArray(), detected.Receive(ref from));

            a.StopGuessTargetPort(3);
            // The stop comes right after that first send. The 2.5 s timeout outlasts the
            // one-second delay, so the SocketException shows that no guess reached guessedPort.
            guessed.Client.ReceiveTimeout = 2500;
            Assert.Throws<SocketException>(() => guessed.Receive(ref from));
            a.Dispose();
            detected.Close();
            guessed.Close();
        });
    }
}
