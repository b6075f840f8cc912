using System.Net;
namespace LumiSoft.Net.STUN.Client
{
	/// <summary>
	/// This class holds STUN query information.
	/// </summary>
	public class STUN_Result
	{
		/// <summary>
		/// Both fields are set only by the constructor. PublicEndPoint is null whenever Query
		/// reports UdpBlocked.
		/// </summary>
		private IPEndPoint m_pPublicEndPoint = null;
		private STUN_NetType m_NetType = STUN_NetType.OpenInternet;

		/// <summary>
		/// Default construstor.
		/// </summary>
		/// <param name="netType">Network type.</param>
		/// <param name="publicEndPoint">Computer's public enpoint.</param>
		public STUN_Result(STUN_NetType netType,IPEndPoint publicEndPoint)
		{
			m_NetType = netType;
			m_pPublicEndPoint = publicEndPoint;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets NAT network type.
		/// </summary>
		public STUN_NetType NetType
		{
			get{ return m_NetType; }
		}

		/// <summary>
		/// Gets local computer's public endpoint.
		/// </summary>
		public IPEndPoint PublicEndPoint
		{
			get{ return m_pPublicEndPoint; }
		}

		#endregion
		 
	}
}
