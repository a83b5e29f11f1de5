/*
 * Checks the tab-separated tables of random names and sensitive words. They load lazily into
 * static hashtables through getters, or eagerly through the InitTable coroutine. A file in a
 * Tables folder under the working directory is read instead of the shipped table, so tests write
 * there and delete the file afterwards. A wrong column count or an empty key throws
 * elTableException. A packet test checks header parsing and that a packet refuses bytes of another
 * type.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using evvonia.Table;
using UnityEngine;
using Xunit;

public class TableTests : SceneTest
{
	public TableTests()
	{
		// Emptying both static tables through reflection makes each test's first getter call load
		// from disk again.
		foreach (string table in new string[] { "g_Randomname", "g_SensitiveWord" })
			((Hashtable)typeof(elTableManager).GetField(table, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		// The override folder must exist before tests write files into it.
		Directory.CreateDirectory("Tables");
	}

	[Fact]
	public void InitTable_LoadsBothShippedTables_AfterAGetterToo()
	{
		Load("Mapscena");
		// This getter call has already loaded the shipped name table before InitTable runs.
		Assert.Equal("Ming", elTableManager.GetRandomnameByID(1).Name);
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		// InitTable runs as a coroutine on a scene component, with console output captured,
		// because it reports each table's record count there.
		GameObject.Find("Root").GetComponent<LevelSelectionScript>().StartCoroutine(new elTableManager().InitTable());
		Host.Frame();
		Console.SetOut(console);
		Assert.Contains("random_name.txt OK! Record(3)", log.ToString());
		Assert.Contains("sensitive_word.txt OK! Record(3)", log.ToString());
		Assert.Equal("cheat", elTableManager.GetSensitiveWordByID(2).Content);
		// Each shipped table holds three records, so ID 4 is absent.
		Assert.Null(elTableManager.GetRandomnameByID(4));
	}

	[Fact]
	public void FileInWorkingFolder_IsReadBeforeShippedOne()
	{
		// With this override file in place, only ID 9 exists and shipped ID 1 is gone.
		File.WriteAllText("Tables/random_name.txt", "9\tZhao\tYun\n");
		try
		{
			Assert.Equal("Zhao", elTableManager.GetRandomnameByID(9).Surname);
			Assert.Null(elTableManager.GetRandomnameByID(1));
		}
		finally
		{
			File.Delete("Tables/random_name.txt");
		}
	}

	[Fact]
	public void WrongColumnCountOrEmptyKey_Throw()
	{
		try
		{
			File.WriteAllText("Tables/sensitive_word.txt", "1\tword\n");
			elTableException e = Assert.Throws<elTableException>(delegate { elTableManager.GetSensitiveWord(); });
			// A row with two columns triggers the column-count error that names the table.
			Assert.Contains("sensitive_word.txt error as CodeSize:MAX_RECORD not Equal DataSize:1", e.Message);

			// The second row has an empty key, so loading throws. The first row stays loaded, and
			// the next call returns one record.
			File.WriteAllText("Tables/random_name.txt", "1\tLi\tMing\n\tWang\tFang\n");
			e = Assert.Throws<elTableException>(delegate { elTableManager.GetRandomname(); });
			Assert.Equal("Load Filerandom_name.txt Fail!!!", e.Message);
			Assert.Single(elTableManager.GetRandomname());
		}
		finally
		{
			File.Delete("Tables/sensitive_word.txt");
			File.Delete("Tables/random_name.txt");
		}
	}
}

public class PacketTests
{
	[Fact]
	public void Header_GivesIdAndWholeLength_AnotherPacketIsRefused()
	{
		EVVONIANet.Packet_Mail_Del_CS cs = new EVVONIANet.Packet_Mail_Del_CS();
		cs.m_mailNum = 2;
		cs.m_mailId[1] = 9;
		byte[] bytes = cs.PacketToByte();
		EVVONIANet.elPacketID id;
		// ReadHeader returns the whole serialised length and outputs the packet id.
		Assert.Equal(bytes.Length, EVVONIANet.elPacket.ReadHeader(bytes, out id));
		Assert.Equal(EVVONIANet.elPacketID.MAIL_DEL_CS, id);
		// Reading bytes that carry a different packet id throws InvalidDataException.
		Assert.Throws<InvalidDataException>(delegate { new EVVONIANet.Packet_Mail_Receive_CS().ByteToPacket(bytes); });
	}
}
