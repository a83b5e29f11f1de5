using EVVONIANet;

/// <summary>
/// Sends the purchase requests, each with the player's guid.
/// </summary>
public class elPacketHandler_Purchase
{
	public void Packet_ItemConvertSend(int type, int index, int price)
	{
		Packet_ItemConvert_CS cs = new Packet_ItemConvert_CS();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_type = type;
		cs.m_index = index;
		cs.m_price = price;
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
	}
}
