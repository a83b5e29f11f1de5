using System;
using EVVONIANet;
using UnityEngine;
using Xunit;

public class AwardTests : SceneTest
{
	[Fact]
	public void ShowWithoutData_AsksServerAndStaysHidden_OfflineSendsNothing()
	{
		player.m_guid = 42;
		Load("Mapscena");
		DlgAward award = Dialog<DlgAward>();
		award.Show(true);
		// With no award data, Show requests it from the server with the player's guid and leaves
		// the dialog hidden.
		Assert.Equal(42UL, Received<Packet_LoginReward_CS>(0).m_guid);
		Assert.False(award.IsShow());

		server.Dispose();
		elPlatformConfig.ServerPort = server.Port;
		Reset<elNetManager>();
		Assert.False(elSingleton<elNetManager>.Instance.IsReachable());
		award.Show(true);
		NothingMoreReceived(1);
	}

	[Fact]
	public void SetData_FillsCurrentSlot_ShowOpens_CloseAnimates()
	{
		player.m_reward = 3;
		Load("Mapscena");
		DlgAward award = Dialog<DlgAward>();
		// With m_reward at 3, the entry with index 3 fills the fourth slot, ButtonAward04: icon
		// item105, label x2, marked as doing.
		award.SetData("3;1;105,x2");
		Transform slot = award.transform.Find("Panel/obj_award/ButtonAward04");
		Assert.True(slot.gameObject.activeSelf);
		Assert.Equal("item105", Sprite(slot, "icon"));
		Assert.Equal("x2", Label(slot, "Label"));
		Assert.True(Active(slot, "doing"));
		// Jinbi is moved to the current slot's x.
		Assert.Equal(slot.localPosition.x, award.Jinbi.transform.localPosition.x);

		award.Show(true);
		Assert.True(award.IsShow());
		Assert.True(player.m_EveryAward);
		Assert.True(Playing(award, "Panel", "chuangkou_xialuo"));
		// Closing plays the vanish clip on Panel and the back clip on PanelBack.
		Tap("DlgAward/Panel/Button-close");
		Assert.True(Playing(award, "Panel", "chuangkou_xiaoshi"));
		Assert.True(Playing(award, "PanelBack", "tanchuang_backguan"));
	}

	[Fact]
	public void SlotMarks_FollowRewardsTaken_AndOutOfRangeIsDropped()
	{
		player.m_reward = 2;
		Load("Mapscena");
		DlgAward award = Dialog<DlgAward>();
		// With m_reward at 2, index 0 is below it and shows done, and index 4 is above it and
		// shows neither mark. Index 30 has no slot and is dropped. Slot six stays hidden after the
		// entry with 0 in its second field.
		award.SetData("0;1;1,a");
		award.SetData("4;1;1,b");
		award.SetData("30;1;1,c");
		award.SetData("5;0;1,d");
		Transform slots = award.transform.Find("Panel/obj_award");
		Assert.True(Active(slots, "ButtonAward01/done"));
		Assert.False(Active(slots, "ButtonAward05/done") || Active(slots, "ButtonAward05/doing"));
		Assert.False(Active(slots, "ButtonAward06"));

		player.m_reward = 4;
		// UpdateDay recomputes marks from an m_reward of 4: the slot at index 3 turns done, index
		// 4 becomes doing, and slot six gets no doing mark.
		award.UpdateDay();
		Assert.True(Active(slots, "ButtonAward04/done"));
		Assert.True(Active(slots, "ButtonAward05/doing"));
		Assert.False(Active(slots, "ButtonAward06/doing"));
	}
}

public class BoxTests : SceneTest
{
	[Fact]
	public void Show_SetsTextAndButtons_YesCallsHandlerAndCloses_NextQuestionClosesOnOneTap()
	{
		Load("Mapscena");
		DlgBox box = Dialog<DlgBox>();
		int yes = 0;
		// In the two-button form, yes sits at x -70 and no at x 110.
		box.Show(true, "Sure?", delegate { yes++; }, null);
		Assert.Equal("Sure?", Label(box, "Panel/Textbox"));
		Assert.Equal(-70, box.m_btnYes.transform.localPosition.x);
		Assert.Equal(110, box.m_btnNo.transform.localPosition.x);
		// The yes handler runs once and the closing clip starts; the box reports hidden only after
		// the next frame.
		Tap("DlgBox/Panel/Button-sure");
		Assert.Equal(1, yes);
		Assert.True(Playing(box, "Panel", "tanchuang_guanbi"));
		Host.Frame();
		Assert.False(box.IsShow());

		// A second question, asked after the first closes, still closes on a single tap, which
		// raises the yes count to 2.
		box.Show(true, "Again?", delegate { yes++; });
		Tap("DlgBox/Panel/Button-sure");
		Assert.Equal(2, yes);
		Host.Frame();
		Assert.False(box.IsShow());
	}

	[Fact]
	public void OneButtonCentred_ShowFromHandlerStaysOpen_NoCloses()
	{
		Load("Mapscena");
		DlgBox box = Dialog<DlgBox>();
		int no = 0;
		// The no handler reopens the box from inside its own callback. The last two flags ask for
		// one button, so no hides, yes is centred at x 20, and the box keeps its opening clip
		// instead of closing.
		box.Show(true, "First", null, delegate { no++; box.Show(true, "Again", null, null, true, false); });
		Tap("DlgBox/Panel/Button-close");
		Assert.Equal(1, no);
		Assert.Equal("Again", Label(box, "Panel/Textbox"));
		Assert.True(Playing(box, "Panel", "tanchuang"));
		Assert.False(box.m_btnNo.activeSelf);
		Assert.Equal(20, box.m_btnYes.transform.localPosition.x);
		Tap("DlgBox/Panel/Button-sure");
		Assert.True(Playing(box, "Panel", "tanchuang_guanbi"));
	}

	[Fact]
	public void Time_ClosesByItselfAfterThatManySeconds()
	{
		Load("Mapscena");
		DlgBox box = Dialog<DlgBox>();
		// The final argument is a lifetime of 3 seconds, so the box is still open at 2.5 seconds
		// and closing by 3.5.
		box.Show(true, "Wait", null, null, true, true, 3);
		Host.Seconds(2.5f);
		Assert.True(Playing(box, "Panel", "tanchuang"));
		Host.Seconds(1);
		Assert.True(Playing(box, "Panel", "tanchuang_guanbi"));
	}
}

public class ExchangeTests : SceneTest
{
	/// <summary>
	/// Builds one store entry; the tests use show 2 for listed entries and show 1 for an entry the
	/// dialog skips.
	/// </summary>
	static elItemStoreInfo Entry(byte show, byte type, uint cost, ushort item, uint stack)
	{
		elItemStoreInfo info = new elItemStoreInfo();
		info.m_IsShow = show;
		info.m_expendType = type;
		info.m_expendValue = cost;
		info.m_itemId = item;
		info.m_stackCount = stack;
		return info;
	}

	/// <summary>
	/// Wraps the entries in a store packet and serialises it into the bytes SetData reads; the
	/// entry count is cast to byte.
	/// </summary>
	static byte[] Store(params elItemStoreInfo[] entries)
	{
		Packet_Item_Store_SC sc = new Packet_Item_Store_SC();
		sc.m_dataNum = (byte)entries.Length;
		sc.m_itemStore = entries;
		return sc.PacketToByte();
	}

	[Fact]
	public void SetData_FillsSlots_TapAffordableSends_TapOtherShowsLack()
	{
		player.m_guid = 5;
		// Five of element 21 exactly meets the second entry's cost of 5. Owning none of element 20
		// falls short of the first entry's cost of 4.
		player.AddItemCount(21, 5, true);
		Load("Mapscena");
		DlgExchange exchange = Dialog<DlgExchange>();
		exchange.SetData(Store(Entry(2, 20, 4, 3, 2), Entry(2, 21, 5, 4, 1)));
		exchange.Show(true);
		Transform slot = exchange.transform.Find("Panel/obj_exchange02");
		Assert.Equal("item4", Sprite(slot, "obj_award/icon"));
		Assert.Equal(LanguageManager.awardtext + "1", Label(slot, "obj_award/Label"));
		// The label shows owned/cost; an affordable slot switches to Background02 and lights the
		// exchange prompt.
		Assert.Equal("5/5", Label(slot, "Label"));
		Assert.True(Active(slot, "Button_exchange/Background02"));
		Assert.True(GameObject.Find("ButtonExchange/Sprite_exPrompt").activeSelf);

		Tap("obj_exchange02/Button_exchange");
		Packet_ApplyVoucher_CS cs = Received<Packet_ApplyVoucher_CS>(0);
		// Expected fields are guid 5, element type 21, cost 5, item 4 and count 1.
		Assert.Equal(new ulong[] { 5, 21, 5, 4, 1 }, new ulong[] { cs.m_guid, cs.m_elementType, cs.m_elementNum, cs.m_itemType, cs.m_itemNum });

		// An unaffordable slot shows a lack message box instead of sending a request.
		Tap("obj_exchange01/Button_exchange");
		DlgBox box = Dialog<DlgBox>();
		Assert.True(box.IsShow());
		Assert.Equal(LanguageManager.lackitem, Label(box, "Panel/Textbox"));
		NothingMoreReceived(1);
	}

	[Fact]
	public void HiddenEntriesSkipped_SlotByType_PromptOnlyWhenAffordable_UpdateDataRecounts()
	{
		Load("Mapscena");
		DlgExchange exchange = Dialog<DlgExchange>();
		// The show-1 entry is skipped and slots follow cost type: type 20 goes to slot one and
		// type 22 to slot three. Slot two has no type-21 entry and stays hidden.
		exchange.SetData(Store(Entry(1, 20, 1, 9, 1), Entry(2, 20, 3, 6, 2), Entry(2, 22, 1, 7, 1)));
		Transform slot = exchange.transform.Find("Panel/obj_exchange01");
		Assert.Equal("item6", Sprite(slot, "obj_award/icon"));
		Assert.Equal("0/3", Label(slot, "Label"));
		Assert.False(Active(exchange, "Panel/obj_exchange02"));
		Assert.Equal("item7", Sprite(exchange, "Panel/obj_exchange03/obj_award/icon"));
		// The prompt is reached through its parent's transform because GameObject.Find does not
		// return inactive objects.
		GameObject prompt = GameObject.Find("ButtonExchange").transform.Find("Sprite_exPrompt").gameObject;
		Assert.False(prompt.activeSelf);

		player.AddItemCount(20, 3, true);
		// UpdateData recounts owned items after the player gains 3 of type 20, giving 3/3 and
		// lighting the prompt.
		exchange.UpdateData();
		Assert.Equal("3/3", Label(slot, "Label"));
		Assert.True(prompt.activeSelf);
	}
}
