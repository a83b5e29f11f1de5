/*
 * Xunit tests that load the Mapscena level, drive the help, luck, mail and setting dialogs through
 * the SceneTest helpers, and check what the dialogs show, which clips they play and which packets
 * they send. Player fields are set before Load in every test that sets them.
 */
using System;
using System.Runtime.Loader;
using EVVONIANet;
using UnityEngine;
using Xunit;

public class HelpTests : SceneTest
{
	[Fact]
	public void OpensAndCloses()
	{
		Load("Mapscena");
		DlgHelptips help = Dialog<DlgHelptips>();
		help.Show(true);
		Assert.True(help.IsShow());
		// Show starts the clip tanchuang on Panel, and tapping the close button switches Panel to
		// tanchuang_guanbi.
		Assert.True(Playing(help, "Panel", "tanchuang"));
		Tap("DlgHelptips/Panel/Button-close");
		Assert.True(Playing(help, "Panel", "tanchuang_guanbi"));
	}
}

public class LuckTests : SceneTest
{
	/// <summary>
	/// Counts the stars of one row, star01 to star05, whose sprite_stra02 UISprite is enabled.
	/// </summary>
	static int Lit(DlgLuck luck, string row)
	{
		int lit = 0;
		for (int i = 1; i <= 5; ++i)
			lit += luck.transform.Find("Panel/" + row + "/star0" + i + "/sprite_stra02").GetComponent<UISprite>().enabled ? 1 : 0;
		return lit;
	}

	[Fact]
	public void ShowsConstellation_AndLightsScoreOverTwentyStars()
	{
		player.m_constellation = 4;
		player.m_DestinyScore = 73;
		player.m_DestinyLove = 40;
		player.m_DestinyMoney = 19;
		player.m_DestinyWork = 100;
		Load("Mapscena");
		DlgLuck luck = Dialog<DlgLuck>();
		Assert.Equal("Leo", Label(luck, "Panel/LabelName"));
		Assert.Equal("7.23-8.22", Label(luck, "Panel/LabelDate"));
		Assert.Contains(Label(luck, "Panel/LabelNote"), LanguageManager.XingzuoYunShi);
		Assert.Equal(0, Lit(luck, "All"));

		luck.Show(true);
		// The expected counts match one star per full twenty points: 73 gives 3, 40 gives 2, 19
		// gives 0 and 100 gives 5. Before Show, the All row has none lit.
		Assert.Equal(new int[] { 3, 2, 0, 5 }, new int[] { Lit(luck, "All"), Lit(luck, "Love"), Lit(luck, "Money"), Lit(luck, "Work") });
	}
}

public class MailTests : SceneTest
{
	DlgMail mail;

	/// <summary>
	/// Builds a mail from Ann whose attachment slot 0 holds the given item with count 5, expiring
	/// after the given seconds.
	/// </summary>
	static elMailInfo Mail(ushort id, byte attachCount, ushort item, ulong seconds)
	{
		elMailInfo info = new elMailInfo();
		info.m_id = id;
		info.m_sender = "Ann".ToCharArray();
		info.m_attachCount = attachCount;
		info.m_attachId[0] = item;
		info.m_attachNum[0] = 5;
		info.m_expire_time = seconds;
		return info;
	}

	void Open(params elMailInfo[] mails)
	{
		player.m_guid = 3;
		Load("Mapscena");
		mail = Dialog<DlgMail>();
		Packet_Mail_List_SC sc = new Packet_Mail_List_SC();
		sc.m_count = (byte)mails.Length;
		sc.m_mailList = mails;
		mail.SetData(sc.PacketToByte());
		mail.Show(true);
	}

	[Fact]
	public void SetData_ShowsRows_RowButtonReceivesThatMail()
	{
		Open(Mail(7, 1, 2, 200000), Mail(8, 2, 1, 7200));
		Transform grid = mail.transform.Find("Panel/GameObject/List/Grid");
		Assert.Equal("item2", Sprite(grid, "box01/touxiang"));
		Assert.Equal("5", Label(grid, "box01/LabelCount"));
		Assert.Equal("Ann" + LanguageManager.SendMail + "hearts", Label(grid, "box01/Label"));
		// Mail 7 expires in 200000 seconds and shows 2 with LanguageManager.tian. Mail 8, at 7200
		// seconds, shows 2 with LanguageManager.shi.
		Assert.Equal("2" + LanguageManager.tian, Label(grid, "box01/LabelTime"));
		Assert.Equal("", Sprite(grid, "box02/touxiang"));
		Assert.Equal("2" + LanguageManager.shi, Label(grid, "box02/LabelTime"));
		// Only two mails were sent, so box03 stays inactive.
		Assert.False(Active(grid, "box03"));
		Assert.True(GameObject.Find("ButtonMail/Sprite_exPrompt").activeSelf);

		Tap("box02/Button-jieshou");
		Packet_Mail_Receive_CS cs = Received<Packet_Mail_Receive_CS>(0);
		Assert.Equal(3UL, cs.m_guid);
		Assert.Equal(1, cs.m_mailNum);
		Assert.Equal(8, cs.m_mailId[0]);
	}

	[Fact]
	public void ReceiveAllAndDeleteAll_SendEveryMail()
	{
		Open(Mail(7, 0, 0, 60), Mail(8, 1, 1, 60));
		// Mail 7 has no attachment, and its row shows shanchu under the receive button.
		Assert.True(Active(mail, "Panel/GameObject/List/Grid/box01/Button-jieshou/shanchu"));
		Tap("GameObject/Button-JieShou");
		Packet_Mail_Receive_CS receive = Received<Packet_Mail_Receive_CS>(0);
		mail.DeleteAll(null);
		Packet_Mail_Del_CS delete = Received<Packet_Mail_Del_CS>(1);
		// Receive-all and delete-all each list both mails, 7 then 8.
		Assert.Equal(new ushort[] { 2, 7, 8, 2, 7, 8 }, new ushort[] { receive.m_mailNum, receive.m_mailId[0], receive.m_mailId[1], delete.m_mailNum, delete.m_mailId[0], delete.m_mailId[1] });
	}
}

public class SettingTests : SceneTest
{
	[Fact]
	public void ShowsPlayer_TogglesFlipSaveAndAreReadAtNextStart()
	{
		player.m_guid = 77;
		player.m_name = "Ann";
		player.m_constellation = 2;
		Load("Mapscena");
		DlgSetting setting = Dialog<DlgSetting>();
		Assert.Equal("head03", Sprite(setting, "Panel/Head/headsprite"));
		Assert.Equal("Ann", Label(setting, "Panel/account/name"));
		Assert.Equal("77", Label(setting, "Panel/account/ID"));
		Assert.Equal(elPlatformConfig.Version, Label(setting, "Panel/Version2/Labelversion"));

		SoundManager.musicOn = true;
		SoundManager.soundOn = true;
		setting.Show(true);
		Assert.True(Active(setting, "Panel/music/Background"));
		Tap("DlgSetting/Panel/music");
		Tap("DlgSetting/Panel/sound");
		// One tap on music shows its Checkmark. One tap on sound hides its Background, and the
		// second sound tap flips it back.
		Assert.True(Active(setting, "Panel/music/Checkmark"));
		Assert.False(Active(setting, "Panel/sound/Background"));
		Tap("DlgSetting/Panel/sound");

		// The next start: the game's code loaded anew reads the saved switches.
		AssemblyLoadContext next = new AssemblyLoadContext("next start", true);
		// Loading the assembly again into a new context gives a SoundManager with fresh statics,
		// so these values come from the saved switches: music tapped once, sound tapped twice.
		Type sound = next.LoadFromAssemblyPath(typeof(SoundManager).Assembly.Location).GetType("SoundManager");
		Assert.False((bool)sound.GetField("musicOn").GetValue(null));
		Assert.True((bool)sound.GetField("soundOn").GetValue(null));
		next.Unload();
	}
}
