// Stand-in for the game server (not rebuilt here): a loopback TCP listener that keeps every packet
// it receives, split by the packet header, for the host to read. It answers nothing.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EVVONIANet;

public sealed class GameServer : IDisposable
{
	TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
	List<byte[]> m_Packets = new List<byte[]>();

	public GameServer()
	{
		m_Listener.Start();
		Thread accept = new Thread(Accept);
		accept.IsBackground = true;
		accept.Start();
	}

	public int Port
	{
		get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
	}

	void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = m_Listener.AcceptTcpClient();
				Thread receive = new Thread(Receive);
				receive.IsBackground = true;
				receive.Start(client);
			}
		}
		catch (SocketException)
		{
		}
		catch (InvalidOperationException)
		{
			// stopped before it started listening for the first connection
		}
	}

	void Receive(object client)
	{
		using (TcpClient connection = (TcpClient)client)
		{
			System.IO.Stream stream = connection.GetStream();
			byte[] header = new byte[elPacket.HEADER_SIZE];
			while (ReadAll(stream, header, 0))
			{
				elPacketID id;
				byte[] packet = new byte[elPacket.ReadHeader(header, out id)];
				Array.Copy(header, packet, header.Length);
				if (!ReadAll(stream, packet, header.Length))
					return;
				lock (m_Packets)
				{
					m_Packets.Add(packet);
					Monitor.PulseAll(m_Packets);
				}
			}
		}
	}

	static bool ReadAll(System.IO.Stream stream, byte[] buffer, int offset)
	{
		while (offset < buffer.Length)
		{
			int read = stream.Read(buffer, offset, buffer.Length - offset);
			if (read <= 0)
				return false;
			offset += read;
		}
		return true;
	}

	// The packets received so far, once there are count of them or a second has passed.
	public List<byte[]> Packets(int count)
	{
		DateTime end = DateTime.Now.AddSeconds(1);
		TimeSpan left;
		lock (m_Packets)
		{
			while (m_Packets.Count < count && (left = end - DateTime.Now) > TimeSpan.Zero)
				Monitor.Wait(m_Packets, left);
			return new List<byte[]>(m_Packets);
		}
	}

	public void Dispose()
	{
		m_Listener.Stop();
	}
}
