/*
 * Holds the mail packets: the server's mail list, and the receive and delete requests. Those two
 * requests share elMailPacket's layout and differ only by packet id. A mail entry always carries
 * all MAX_ATTACH attachment slots, whatever m_attachCount says.
 */
namespace EVVONIANet
{
	public class elMailInfo : IPacketItem
	{
		public const int MAX_ATTACH = 4;
		public ushort m_id;
		public char[] m_sender = new char[0];
		public byte m_attachCount;
		public ushort[] m_attachId = new ushort[MAX_ATTACH];
		public uint[] m_attachNum = new uint[MAX_ATTACH];
		public ulong m_expire_time;	// seconds left

		public void Serialize(elPacketStream s)
		{
			s.Value(ref m_id);
			s.Value(ref m_sender);
			s.Value(ref m_attachCount);
			// Each mail takes 2 + (2 + 2 per sender char) + 1 + 4 × 6 + 8 bytes. For the sender
			// "Ann" that is 43 bytes.
			for (int i = 0; i < MAX_ATTACH; ++i)
			{
				s.Value(ref m_attachId[i]);
				s.Value(ref m_attachNum[i]);
			}
			s.Value(ref m_expire_time);
		}
	}

	public class Packet_Mail_List_SC : elPacket
	{
		public byte m_count;
		public elMailInfo[] m_mailList;

		public Packet_Mail_List_SC() : base(elPacketID.MAIL_LIST_SC)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			s.Value(ref m_count);
			s.Items(ref m_mailList, m_count);
		}
	}

	/// <summary>
	/// A request about some of the player's mails: the guid, the count, then each mail's id.
	/// </summary>
	public class elMailPacket : elGuidPacket
	{
		public byte m_mailNum;
		/// <summary>
		/// 255 slots hold every id a byte count can name.
		/// </summary>
		public ushort[] m_mailId = new ushort[byte.MaxValue];

		public elMailPacket(elPacketID id) : base(id)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_mailNum);
			// A request for one mail is 4 + 8 + 1 + 2 = 15 bytes.
			for (int i = 0; i < m_mailNum; ++i)
				s.Value(ref m_mailId[i]);
		}
	}

	public class Packet_Mail_Receive_CS : elMailPacket
	{
		public Packet_Mail_Receive_CS() : base(elPacketID.MAIL_RECEIVE_CS)
		{
		}
	}

	public class Packet_Mail_Del_CS : elMailPacket
	{
		public Packet_Mail_Del_CS() : base(elPacketID.MAIL_DEL_CS)
		{
		}
	}
}
