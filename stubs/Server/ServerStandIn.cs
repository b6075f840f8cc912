// Stand-in for the game's servers: the resource/file server (HTTP) and the game server (TCP echo), on 127.0.0.1 only.
// Start: dotnet run --project stubs/Server -- [folder] [httpPort] [tcpPort]   (defaults: ".", 8080, 9000, as in
// StreamingAssets/Config/ServerCfg.txt: ResServer|127.0.0.1:8080|AppServer|127.0.0.1|AppPort|9000|UserServer|127.0.0.1:8080).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Runs until the process ends. Start binds both listeners first, then one background thread
/// accepts HTTP requests and hands each to the thread pool, and another accepts TCP clients and
/// gives each its own background thread. An HTTP GET returns a file under the root folder, and a
/// POST to either upload path stores the posted file. The game-server side has no game logic: its
/// only replies are the sender's own whole frames, sent back. Stop closes both listeners and every
/// client recorded so far.
/// </summary>
public class ServerStandIn
{
    public const int DefaultHttpPort = 8080;
    public const int DefaultTcpPort = 9000;

    private string root;
    private HttpListener http;
    private TcpListener tcp;
    private List<TcpClient> clients = new List<TcpClient>();

    public static void Main(string[] args)
    {
        ServerStandIn server = new ServerStandIn();
        server.Start(args.Length > 0 ? args[0] : ".",
            args.Length > 1 ? int.Parse(args[1]) : DefaultHttpPort,
            args.Length > 2 ? int.Parse(args[2]) : DefaultTcpPort);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start(string folder, int httpPort, int tcpPort)
    {
        root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
        http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
        http.Start();
        tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        tcp.Start();
        Run(AcceptHttp);
        Run(AcceptTcp);
        Console.WriteLine("serving " + root + " on http://127.0.0.1:" + httpPort + "/, game server echo on 127.0.0.1:" + tcpPort);
    }

    public void Stop()
    {
        http.Close();
        tcp.Stop();
        lock (clients)
            foreach (TcpClient c in clients)
                c.Close();
    }

    private static void Run(ThreadStart loop)
    {
        Thread t = new Thread(loop);
        t.IsBackground = true;
        t.Start();
    }

    private void AcceptHttp()
    {
        try
        {
            while (true)
            {
                HttpListenerContext ctx = http.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(ctx); });
            }
        }
        catch (Exception) { }   // listener closed
    }

    // URL path = file path under the folder; the query (?random=...) is not part of AbsolutePath.
    private void Serve(HttpListenerContext ctx)
    {
        try
        {
            string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(root, rel));
            if (rel.Contains("..") || !path.StartsWith(root + Path.DirectorySeparatorChar))
                Answer(ctx, 403, "forbidden");
            else if (ctx.Request.HttpMethod == "POST" && (rel == "file_server/img_upload.php" || rel == "file_server/log_upload.php"))
                Upload(ctx);
            else if (ctx.Request.HttpMethod == "GET" && File.Exists(path))
                Answer(ctx, 200, File.ReadAllBytes(path));
            else
                Answer(ctx, 404, "not found");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    // Saves the multipart part named "file" (UploadMgr.phpArgName) under file_server/upload/ by its file name.
    private void Upload(HttpListenerContext ctx)
    {
        Match boundary = Regex.Match(ctx.Request.ContentType ?? "", "boundary=\"?([^\";]+)\"?");
        MemoryStream body = new MemoryStream();
        ctx.Request.InputStream.CopyTo(body);
        string text = Encoding.Latin1.GetString(body.ToArray());
        foreach (string part in text.Split("--" + boundary.Groups[1].Value))
        {
            int headEnd = part.IndexOf("\r\n\r\n");
            if (!boundary.Success || headEnd < 0)
                continue;
            string head = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(part.Substring(0, headEnd)));
            Match fileName = Regex.Match(head, "\\bfilename=\"?([^\";\r\n]*)\"?");
            if (!fileName.Success || !Regex.IsMatch(head, "[;\\s]name=\"?file\"?[;\\s]"))
                continue;
            string name = Path.GetFileName(fileName.Groups[1].Value);
            if (name == "" || name.Contains(".."))
                break;
            string dir = Path.Combine(root, "file_server", "upload");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name), Encoding.Latin1.GetBytes(part.Substring(headEnd + 4, part.Length - headEnd - 6)));
            Answer(ctx, 200, "ok");
            return;
        }
        Answer(ctx, 400, "no file");
    }

    private static void Answer(HttpListenerContext ctx, int status, string text)
    {
        Answer(ctx, status, Encoding.UTF8.GetBytes(text));
    }

    private static void Answer(HttpListenerContext ctx, int status, byte[] data)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentLength64 = data.Length;
        ctx.Response.OutputStream.Write(data, 0, data.Length);
        ctx.Response.Close();
    }

    private void AcceptTcp()
    {
        try
        {
            while (true)
            {
                TcpClient client = tcp.AcceptTcpClient();
                lock (clients)
                    clients.Add(client);
                Run(delegate { Echo(client); });
            }
        }
        catch (Exception) { }   // listener stopped
    }

    // Frame as NetMgr.handleReceive reads it: 2-byte big-endian length of what follows (1 byte, 2-byte command,
    // body), so a frame is length+2 bytes. Whole frames go back to the sender; a length under 3 drops the buffer.
    private void Echo(TcpClient client)
    {
        try
        {
            NetworkStream ns = client.GetStream();
            byte[] buf = new byte[8192];
            List<byte> pending = new List<byte>();
            int n;
            while ((n = ns.Read(buf, 0, buf.Length)) > 0)
            {
                pending.AddRange(new ArraySegment<byte>(buf, 0, n));
                int whole = 0;
                while (pending.Count - whole >= 2)
                {
                    int length = (pending[whole] << 8) | pending[whole + 1];
                    if (length < 3)
                    {
                        pending.Clear();
                        whole = 0;
                        break;
                    }
                    if (pending.Count - whole < length + 2)
                        break;
                    whole += length + 2;
                }
                if (whole > 0)
                {
                    ns.Write(pending.GetRange(0, whole).ToArray(), 0, whole);
                    pending.RemoveRange(0, whole);
                }
            }
        }
        catch (Exception) { }   // connection closed
        finally
        {
            client.Close();
        }
    }
}
