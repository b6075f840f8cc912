// Stand-in for LumiSoft.Net: STUN_MessageType, the STUN message types (RFC 3489 11.1) the client sends and reads.
namespace LumiSoft.Net.STUN.Message
{
	public enum STUN_MessageType
	{
		BindingRequest = 0x0001,
		BindingResponse = 0x0101,
		BindingErrorResponse = 0x0111
	}
}
