// Stand-in for LumiSoft.Net: STUN_t_ChangeRequest, the CHANGE-REQUEST attribute (RFC 3489 11.2.4).
namespace LumiSoft.Net.STUN.Message
{
	public class STUN_t_ChangeRequest
	{
		public bool ChangeIP;
		public bool ChangePort;

		public STUN_t_ChangeRequest(bool changeIP, bool changePort)
		{
			ChangeIP = changeIP;
			ChangePort = changePort;
		}
	}
}
