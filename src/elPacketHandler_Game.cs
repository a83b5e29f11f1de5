/*
 * Builds each game request, sets the guid from the shared Player, and passes its bytes to the
 * shared elNetManager, which writes them only when the server can be reached. The friend list and
 * add list requests carry nothing beyond the guid, so they share Send.
 */
using EVVONIANet;

/// <summary>
/// Sends the game's requests, each with the player's guid.
/// </summary>
public class elPacketHandler_Game
{
	public void Packet_LoginRewardSend(int index, bool flag)
	{
		Packet_LoginReward_CS cs = new Packet_LoginReward_CS();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_index = index;
		cs.m_flag = flag;
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
	}

	public void Packet_FriendAddListSend()
	{
		Send(new Packet_Friend_AddList_CS());
	}

	public void Packet_RequestFriendDataSend()
	{
		Send(new Packet_Friend_Request_CS());
	}

	void Send(elGuidPacket cs)
	{
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
	}
}
