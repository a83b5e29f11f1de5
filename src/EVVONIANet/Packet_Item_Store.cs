/*
 * Holds the store packets. The store list is a count byte, then that many 12-byte entries: 1 + 2 +
 * 4 + 1 + 4. The voucher request is the player's guid, then the element type and count, then the
 * item type and count, which makes a 17-byte body after the 4-byte header.
 */
namespace EVVONIANet
{
	public struct elItemStoreInfo : IPacketItem
	{
		public byte m_IsShow;	// 2: shown in the store
		public ushort m_itemId;
		public uint m_stackCount;
		public byte m_expendType;
		public uint m_expendValue;

		public void Serialize(elPacketStream s)
		{
			s.Value(ref m_IsShow);
			s.Value(ref m_itemId);
			s.Value(ref m_stackCount);
			s.Value(ref m_expendType);
			s.Value(ref m_expendValue);
		}
	}

	public class Packet_Item_Store_SC : elPacket
	{
		public byte m_dataNum;
		public elItemStoreInfo[] m_itemStore;

		public Packet_Item_Store_SC() : base(elPacketID.ITEM_STORE_SC)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			s.Value(ref m_dataNum);
			s.Items(ref m_itemStore, m_dataNum);
		}
	}

	public class Packet_ApplyVoucher_CS : elGuidPacket
	{
		public byte m_elementType;
		public uint m_elementNum;
		public ushort m_itemType;
		public ushort m_itemNum;

		public Packet_ApplyVoucher_CS() : base(elPacketID.APPLY_VOUCHER_CS)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_elementType);
			s.Value(ref m_elementNum);
			s.Value(ref m_itemType);
			s.Value(ref m_itemNum);
		}
	}
}
