using System.Net.Sockets;

/// <summary>
/// The connection to the game server named by elPlatformConfig, made on first need.
/// </summary>
public class elNetManager
{
	public elPacketHandler_Game m_PacketHandler_Game = new elPacketHandler_Game();
	public elPacketHandler_Purchase m_PacketHandler_Purchase = new elPacketHandler_Purchase();
	TcpClient m_Client;

	public bool IsReachable()
	{
		if (m_Client != null && m_Client.Connected)
			return true;
		try
		{
			m_Client = new TcpClient(elPlatformConfig.ServerHost, elPlatformConfig.ServerPort);
			return true;
		}
		catch (SocketException)
		{
			m_Client = null;
			return false;
		}
	}

	public void Send(byte[] data, bool flag1, bool flag2, bool flag3, bool flag4)
	{
		if (IsReachable())
			m_Client.GetStream().Write(data, 0, data.Length);
	}
}
