/*
 * Per-worker state for one port-guessing thread: target address, base and last mapped ports, scan
 * range and search sizes, the packet to send, and which ports it already sent.
 */
using System.Collections.Generic;
using LumiSoft.Net.STUN.Client;

public class GuessPortData
{
	public int workerID;
	public int targetID;
	public string targetAddr;

	public int lastMappingPort;
	public int stunServerDetectPort;
	
	public int minPort = 1024;
	public int maxPort = 65535;
	
	public int tranverseFromPort = 20000;
	public int tranverseToPort = 40000;
	
	public int sectionSize = 110;
	public int k = 800;
	public int nearSectionCount = 18;
	
	public byte[] package;
	public STUN_Client stunClient;
	
	public HashSet<int> portGuessed = new HashSet<int> ();
	public int portGuessedCnt;
}
