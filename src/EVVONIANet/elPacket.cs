using System.IO;

namespace EVVONIANet
{
	public enum elPacketID : ushort
	{
		LOGIN_REWARD_CS = 1,
		ITEM_STORE_SC,
		APPLY_VOUCHER_CS,
		ITEM_CONVERT_CS,
		FRIEND_LIST_SC,
		FRIEND_REQUEST_CS,
		FRIEND_ADDLIST_CS,
		FRIEND_ADD_CS,
		FRIEND_DEL_CS,
		FRIEND_GIVE_CS,
		MAIL_LIST_SC,
		MAIL_RECEIVE_CS,
		MAIL_DEL_CS,
	}

	/// <summary>
	/// Every packet starts with one header: its id, then its whole length in bytes (both ushort,
	/// little-endian); the body follows. Serialize lists a packet's fields once, for both ways.
	/// </summary>
	public abstract class elPacket
	{
		public const int HEADER_SIZE = 4;
		elPacketID m_packetId;

		protected elPacket(elPacketID id)
		{
			m_packetId = id;
		}

		protected abstract void Serialize(elPacketStream s);

		public byte[] PacketToByte()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write((ushort)m_packetId);
			writer.Write((ushort)0);
			Serialize(new elPacketStream(writer, null));
			writer.Seek(2, SeekOrigin.Begin);
			writer.Write((ushort)stream.Length);
			return stream.ToArray();
		}

		public void ByteToPacket(byte[] data)
		{
			elPacketID id;
			ReadHeader(data, out id);
			if (id != m_packetId)
				throw new InvalidDataException("Packet " + id + " read as " + m_packetId);
			BinaryReader reader = new BinaryReader(new MemoryStream(data, HEADER_SIZE, data.Length - HEADER_SIZE));
			Serialize(new elPacketStream(null, reader));
		}

		// Returns the packet's whole length, as its header gives it.
		public static int ReadHeader(byte[] header, out elPacketID id)
		{
			id = (elPacketID)(header[0] | header[1] << 8);
			return header[2] | header[3] << 8;
		}
	}

	/// <summary>
	/// An entry of a packet's list, with its fields in order.
	/// </summary>
	public interface IPacketItem
	{
		void Serialize(elPacketStream s);
	}

	/// <summary>
	/// Writes a packet's fields, or reads them back in the same order.
	/// </summary>
	public sealed class elPacketStream
	{
		BinaryWriter m_Writer;
		BinaryReader m_Reader;

		public elPacketStream(BinaryWriter writer, BinaryReader reader)
		{
			m_Writer = writer;
			m_Reader = reader;
		}

		public bool IsReading
		{
			get { return m_Reader != null; }
		}

		public void Value(ref bool v)
		{
			if (IsReading) v = m_Reader.ReadBoolean(); else m_Writer.Write(v);
		}

		public void Value(ref byte v)
		{
			if (IsReading) v = m_Reader.ReadByte(); else m_Writer.Write(v);
		}

		public void Value(ref ushort v)
		{
			if (IsReading) v = m_Reader.ReadUInt16(); else m_Writer.Write(v);
		}

		public void Value(ref int v)
		{
			if (IsReading) v = m_Reader.ReadInt32(); else m_Writer.Write(v);
		}

		public void Value(ref uint v)
		{
			if (IsReading) v = m_Reader.ReadUInt32(); else m_Writer.Write(v);
		}

		public void Value(ref ulong v)
		{
			if (IsReading) v = m_Reader.ReadUInt64(); else m_Writer.Write(v);
		}

		// A char array: its length (ushort), then each char as a ushort.
		public void Value(ref char[] v)
		{
			ushort length = (ushort)(IsReading ? 0 : v.Length);
			Value(ref length);
			if (IsReading)
				v = new char[length];
			for (int i = 0; i < length; ++i)
			{
				ushort c = v[i];
				Value(ref c);
				v[i] = (char)c;
			}
		}

		// The first count entries of a list; reading makes a list of count new entries.
		public void Items<T>(ref T[] items, int count) where T : IPacketItem, new()
		{
			if (IsReading)
				items = new T[count];
			for (int i = 0; i < count; ++i)
			{
				if (IsReading)
					items[i] = new T();
				items[i].Serialize(this);
			}
		}
	}

	/// <summary>
	/// A request that carries the player's guid first.
	/// </summary>
	public class elGuidPacket : elPacket
	{
		public ulong m_guid;

		public elGuidPacket(elPacketID id) : base(id)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			s.Value(ref m_guid);
		}
	}

	public class Packet_LoginReward_CS : elGuidPacket
	{
		public int m_index;
		public bool m_flag;

		public Packet_LoginReward_CS() : base(elPacketID.LOGIN_REWARD_CS)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_index);
			s.Value(ref m_flag);
		}
	}

	public class Packet_ItemConvert_CS : elGuidPacket
	{
		public int m_type;
		public int m_index;
		public int m_price;

		public Packet_ItemConvert_CS() : base(elPacketID.ITEM_CONVERT_CS)
		{
		}

		protected override void Serialize(elPacketStream s)
		{
			base.Serialize(s);
			s.Value(ref m_type);
			s.Value(ref m_index);
			s.Value(ref m_price);
		}
	}
}
