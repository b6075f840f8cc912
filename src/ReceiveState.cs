/*
 * Holds the context for one asynchronous receive: a 1024-byte buffer for one datagram, the stream
 * handed to parsing, the sender endpoint and the allowed peer addresses.
 */
using System.IO;
using System.Net;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using LumiSoft.Net.STUN.Client;

public class ReceiveState
{
	public const int BufferSize = 1024;
	public byte[] Buffer = new byte[BufferSize];
	public Socket WorkSocket = null;
	// 接收到的数据流。
	public MemoryStream MS = new MemoryStream ();
	public EndPoint remoteEP = new IPEndPoint (IPAddress.Any, 0);
	public List<String> allowedEPs = new List<string> ();
	public STUN_Client stunClient;
	public NetMgr Manager;
}
