/*
 * Holds the friend packets: the server's friend list answer, and the client's requests for the
 * list, the add list, an add, a delete and a gift. Each Serialize lists its fields in wire order,
 * once for writing and once for reading. The requests derive from elGuidPacket, so the player's
 * guid comes first; elFriendPacket then appends the friend's guid, and the gift packet appends a
 * count followed by that many entries.
 */
namespace EVVONIANet
{
	public struct elFriendInfo : IPacketItem
	{
		public ulong m_id;	// the friend's guid
		public char[] m_name;
		public byte m_constellation;

		/// <summary>
		/// On the wire this is an 8-byte guid, then the name as a ushort length followed by one
		/// ushort per char, then 1 byte. For the name "Ann" that is 8 + 8 + 1 = 17 bytes.
		/// </summary>
		public void Serialize(elPacketStream s)
		{
			s.Value(ref m_id);
			s.Value(ref m_name);
			s.Value(ref m_constellation);
		}
	}

	public class Packet_Friend_List_SC : elPacket
	{
		public byte m_count;
		public elFriendInfo[] m_friendList;

		public Packet_Friend_List_SC() : base(elPacketID.FRIEND_LIST_SC)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			s.Value(ref m_count);
			// The count is read first so that Items knows how many entries to make; when writing,
			// m_friendList must hold at least m_count entries.
			s.Items(ref m_friendList, m_count);
		}
	}

	public class Packet_Friend_Request_CS : elGuidPacket
	{
		public Packet_Friend_Request_CS() : base(elPacketID.FRIEND_REQUEST_CS)
		{
		}
	}

	public class Packet_Friend_AddList_CS : elGuidPacket
	{
		public Packet_Friend_AddList_CS() : base(elPacketID.FRIEND_ADDLIST_CS)
		{
		}
	}

	/// <summary>
	/// A request about one friend: the player's guid, then the friend's.
	/// </summary>
	public class elFriendPacket : elGuidPacket
	{
		public ulong m_friendGuid;

		public elFriendPacket(elPacketID id) : base(id)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_friendGuid);
		}
	}

	public class Packet_Friend_Add_CS : elFriendPacket
	{
		public Packet_Friend_Add_CS() : base(elPacketID.FRIEND_ADD_CS)
		{
		}
	}

	public class Packet_Friend_Del_CS : elFriendPacket
	{
		public Packet_Friend_Del_CS() : base(elPacketID.FRIEND_DEL_CS)
		{
		}
	}

	/// <summary>
	/// This struct does not implement IPacketItem, so Packet_Friend_Give_CS writes it with its own
	/// loop. Each entry takes 8 + 1 + 4 = 13 bytes.
	/// </summary>
	public struct elFriendGiveInfo
	{
		public ulong m_friendGuid;
		public byte m_itemType;
		public uint m_itemNum;

		public void Serialize(elPacketStream s)
		{
			s.Value(ref m_friendGuid);
			s.Value(ref m_itemType);
			s.Value(ref m_itemNum);
		}
	}

	public class Packet_Friend_Give_CS : elGuidPacket
	{
		public const int MAX_GIVE = 200;
		public byte m_giveInfoNum;
		public elFriendGiveInfo[] m_giveInfo = new elFriendGiveInfo[MAX_GIVE];

		public Packet_Friend_Give_CS() : base(elPacketID.FRIEND_GIVE_CS)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_giveInfoNum);
			// Only the first m_giveInfoNum entries go on the wire, and the count must be no more
			// than MAX_GIVE. One gift makes 4 + 8 + 1 + 13 = 26 bytes.
			for (int i = 0; i < m_giveInfoNum; ++i)
				m_giveInfo[i].Serialize(s);
		}
	}
}
