// The host's part: starts the game-server stand-in, loads the map scene, hands the mail dialog a
// mail list answer, taps a mail's button, and prints what the dialog shows and what the server got.
using System;
using UnityEngine;
using EVVONIANet;

static class Program
{
	static void Main()
	{
		// The using block disposes the server at the end, which stops its listener once the
		// received packets have been read.
		using (GameServer server = new GameServer())
		{
			// The server listens on port 0, so the system picks a free port, and the net manager
			// has to be pointed at it before anything is sent.
			elPlatformConfig.ServerPort = server.Port;
			// This guid is sent back in the receive request, so the last line printed shows 1001.
			elSingleton<Player>.Instance.m_guid = 1001;
			Scenes.Load("Mapscena");
			Host.Frame();

			Packet_Mail_List_SC answer = new Packet_Mail_List_SC();
			answer.m_count = 2;
			answer.m_mailList = new elMailInfo[] { Mail(7, "Ann", 1, 2, 5, 200000), Mail(8, "Bob", 1, 1, 30, 7200) };
			DlgMail mail = GameObject.Find("Root").transform.Find("DlgMail").GetComponent<DlgMail>();
			// The dialog gets the answer as bytes, in the form a server answer takes: the 4-byte
			// header, then the count and the mails.
			mail.SetData(answer.PacketToByte());
			mail.Show(true);
			// Only the first m_count rows, box01 and box02, are read back, and "box0" + i gives
			// those names only while i stays below 10.
			for (int i = 1; i <= answer.m_count; ++i)
			{
				Transform row = mail.transform.Find("Panel/GameObject/List/Grid/box0" + i);
				Console.WriteLine("box0" + i + ": [" + row.Find("touxiang").GetComponent<UISprite>().spriteName + " " + Label(row, "LabelCount") + "] "
					+ Label(row, "Label") + " (" + Label(row, "LabelTime") + " left)");
			}

			Console.WriteLine("tap box02/Button-jieshou");
			GameObject.Find("box02/Button-jieshou").SendMessage("OnClick");
			// Packets(1) waits up to a second for one packet, then returns every packet received
			// so far; if none came, nothing is printed.
			foreach (byte[] bytes in server.Packets(1))
			{
				Packet_Mail_Receive_CS request = new Packet_Mail_Receive_CS();
				// This throws InvalidDataException if the packet's id is not MAIL_RECEIVE_CS.
				request.ByteToPacket(bytes);
				Console.WriteLine("server got MAIL_RECEIVE_CS (" + bytes.Length + " bytes): guid " + request.m_guid + ", mail " + request.m_mailId[0]);
			}
		}
	}

	/// <summary>
	/// Only the first attachment slot is filled, and the other three stay zero; Serialize still
	/// writes all four slots.
	/// </summary>
	static elMailInfo Mail(ushort id, string sender, byte attachCount, ushort item, uint count, ulong seconds)
	{
		elMailInfo info = new elMailInfo();
		info.m_id = id;
		info.m_sender = sender.ToCharArray();
		info.m_attachCount = attachCount;
		info.m_attachId[0] = item;
		info.m_attachNum[0] = count;
		info.m_expire_time = seconds;
		return info;
	}

	static string Label(Transform row, string child)
	{
		return row.Find(child).GetComponent<UILabel>().text;
	}
}
