// Stand-in for LumiSoft.Net: STUN_NetType, the NAT type a STUN query finds (members as in its Wrap).
namespace LumiSoft.Net.STUN.Client
{
	public enum STUN_NetType
	{
		UdpBlocked,
		OpenInternet,
		SymmetricUdpFirewall,
		FullCone,
		RestrictedCone,
		PortRestrictedCone,
		Symmetric
	}
}
