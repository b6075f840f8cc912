// Stand-in for LumiSoft.Net: STUN_Message, a STUN binding message in the RFC 3489 wire format.
using System;
using System.Net;

namespace LumiSoft.Net.STUN.Message
{
	/// <summary>
	/// Writes only the CHANGE-REQUEST attribute and reads only MAPPED-ADDRESS, CHANGED-ADDRESS and
	/// CHANGE-REQUEST, skipping every other attribute, whereas the LumiSoft class also handles
	/// others such as SOURCE-ADDRESS and ERROR-CODE.
	/// </summary>
	public class STUN_Message
	{
		public STUN_MessageType Type = STUN_MessageType.BindingRequest;
		public Guid TransactionID = Guid.NewGuid();
		public IPEndPoint MappedAddress;
		public IPEndPoint ChangedAddress;
		public STUN_t_ChangeRequest ChangeRequest;

		// Header: type, length of the attributes, 16-byte transaction ID; then CHANGE-REQUEST if set.
		public byte[] ToByteData()
		{
			int length = ChangeRequest != null ? 8 : 0;
			byte[] data = new byte[20 + length];
			PutShort(data, 0, (int)Type);
			PutShort(data, 2, length);
			Array.Copy(TransactionID.ToByteArray(), 0, data, 4, 16);
			if (ChangeRequest != null)
			{
				PutShort(data, 20, 0x0003);
				PutShort(data, 22, 4);
				data[27] = (byte)((ChangeRequest.ChangeIP ? 4 : 0) | (ChangeRequest.ChangePort ? 2 : 0));
			}
			return data;
		}

		public void Parse(byte[] data)
		{
			if (data.Length < 20)
			{
				throw new ArgumentException("STUN message is shorter than its header.");
			}
			Type = (STUN_MessageType)GetShort(data, 0);
			int end = Math.Min(data.Length, 20 + GetShort(data, 2));
			byte[] id = new byte[16];
			Array.Copy(data, 4, id, 0, 16);
			TransactionID = new Guid(id);

			for (int pos = 20; pos + 4 <= end; )
			{
				int type = GetShort(data, pos);
				int length = GetShort(data, pos + 2);
				int value = pos + 4;
				if (value + length > end)
				{
					break;
				}
				if (type == 0x0001)
				{
					MappedAddress = GetAddress(data, value);
				}
				else if (type == 0x0005)
				{
					ChangedAddress = GetAddress(data, value);
				}
				else if (type == 0x0003)
				{
					ChangeRequest = new STUN_t_ChangeRequest((data[value + 3] & 4) != 0, (data[value + 3] & 2) != 0);
				}
				pos = value + (length + 3) / 4 * 4;
			}
		}

		// IPv4 address attribute: 0, family, port, address.
		private static IPEndPoint GetAddress(byte[] data, int pos)
		{
			byte[] ip = new byte[4];
			Array.Copy(data, pos + 4, ip, 0, 4);
			return new IPEndPoint(new IPAddress(ip), GetShort(data, pos + 2));
		}

		private static int GetShort(byte[] data, int pos)
		{
			return (data[pos] << 8) | data[pos + 1];
		}

		private static void PutShort(byte[] data, int pos, int value)
		{
			data[pos] = (byte)(value >> 8);
			data[pos + 1] = (byte)value;
		}
	}
}
