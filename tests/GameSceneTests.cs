using EVVONIANet;
using UnityEngine;
using Xunit;

public class LoseTests : SceneTest
{
	[Fact]
	public void SetItem_FillsPacks_BuyNeedsGems_ConvertGivesItems()
	{
		player.m_guid = 4;
		// Twenty gems pay the left buy's price of 20, as the sent packet shows, while the right
		// tap sends nothing.
		player.AddItemCount((int)EVVONIACommon.MyItemElementType.MIET_GEM, 20, true);
		Load("GameScene");
		DlgLose lose = Dialog<DlgLose>();
		// The asserts expect the first pack's entries in the item slots (icon item11, count 3 for
		// the second entry), item6 unused, and 30 and 50 from the final pairs on the two buttons.
		lose.SetItem(new string[] { "11,2;12,3;13,4;30,20", "14,1;15,1;16,0;60,50" });
		lose.Show(true);
		Assert.Equal("item11", Sprite(lose, "Panel/item1/Sprite-item0"));
		Assert.Equal("3", Label(lose, "Panel/item2/Label-num0"));
		Assert.False(Active(lose, "Panel/item6"));
		Assert.Equal("30", Label(lose, "Panel/ButtonLeft/LabelOld"));
		Assert.Equal("50", Label(lose, "Panel/ButtonRight/LabelNew"));

		// The right tap comes first and sends nothing; NothingMoreReceived(1) below confirms that
		// only the left tap's convert request reached the server.
		Tap("ButtonRight");
		Tap("ButtonLeft");
		Packet_ItemConvert_CS cs = Received<Packet_ItemConvert_CS>(0);
		// Expected fields are guid 4, type 2, index 1 and price 20.
		Assert.Equal(new long[] { 4, 2, 1, 20 }, new long[] { (long)cs.m_guid, cs.m_type, cs.m_index, cs.m_price });
		NothingMoreReceived(1);

		// Stands in for the server's convert reply at price 20. Item 13 reaches count 4, its count
		// in the left pack, and a success box appears. The left button hides while the right one
		// stays.
		lose.ItemConvertL(20);
		Assert.Equal(4u, player.GetItemCount(13));
		Assert.Equal(LanguageManager.BuySucc, Label(Dialog<DlgBox>(), "Panel/Textbox"));
		Assert.False(Active(lose, "Panel/ButtonLeft"));
		Assert.True(Active(lose, "Panel/ButtonRight"));
	}
}

public class PropToolTests : SceneTest
{
	/// <summary>
	/// Set by Open and read for tool state and the tool bar animation.
	/// </summary>
	InGameManager mana;

	void Open()
	{
		Load("GameScene");
		mana = GameObject.Find("Root").GetComponent<InGameManager>();
	}

	[Fact]
	public void KillOne_ShowsHintAndDims_HintTapCancels()
	{
		Open();
		Tap("ButtonItem02");
		Assert.Equal(PropToolsEnum.KillOne, mana.m_PropToolsState);
		Assert.Equal("item2", Sprite(GameObject.Find("ItemTIps").transform, "Sprite_icon"));
		Assert.Equal(LanguageManager.KillOneText, Label(GameObject.Find("ItemTIps").transform, "Label_info"));
		// A red channel of 0.2 is the dimmed background while a tool is armed; it goes back to 1
		// after cancelling.
		Assert.Equal(0.2f, GameObject.Find("Sprite_fight_ditu").GetComponent<UITexture>().color.r);
		Assert.True(GameObject.Find("Root/BackEff").activeSelf);
		Assert.True(mana.toolBar.animation.IsPlaying("itemChange"));

		// Tapping the hint cancels the tool. State returns to None, colour is restored, BackEff is
		// no longer found (GameObject.Find returns only active objects) and the bar plays
		// itemChange02.
		Tap("ItemTIps");
		Assert.Equal(PropToolsEnum.None, mana.m_PropToolsState);
		Assert.Equal(1f, GameObject.Find("Sprite_fight_ditu").GetComponent<UITexture>().color.r);
		Assert.Null(GameObject.Find("Root/BackEff"));
		Assert.True(mana.toolBar.animation.IsPlaying("itemChange02"));
	}

	[Fact]
	public void HintTapWhileTeachGem_KeepsTool()
	{
		Open();
		Tap("ButtonItem05");
		// This is set after choosing the tool, so the hint tap below must keep SwapSoFar selected
		// instead of cancelling it.
		mana.HaveTeachGem = true;
		Tap("ItemTIps");
		Assert.Equal(PropToolsEnum.SwapSoFar, mana.m_PropToolsState);
		Assert.Equal(LanguageManager.SwapSoFarText, Label(GameObject.Find("ItemTIps").transform, "Label_info"));
	}

	[Fact]
	public void Switch_SwapsTheTwoTilesTapped()
	{
		Open();
		Tap("ButtonItem04");
		Assert.Equal("item4", Sprite(GameObject.Find("ItemTIps").transform, "Sprite_icon"));
		Tap("Grid/Tile01");
		Tap("Grid/Tile03");
		// Tile01 and Tile03 trade x positions (80 and 240), while Tile02 between them keeps 160.
		Assert.Equal(240f, GameObject.Find("Grid/Tile01").transform.localPosition.x);
		Assert.Equal(80f, GameObject.Find("Grid/Tile03").transform.localPosition.x);
		Assert.Equal(160f, GameObject.Find("Grid/Tile02").transform.localPosition.x);
	}
}

public class TilePoolTests : SceneTest
{
	[Fact]
	public void ReviveReusesOldest_DeadPools_ResetPoolsEachOnce_ClearDestroys()
	{
		Load("GameScene");
		GameObject inParent = new GameObject("in");
		// Revived cells are parented under inParent.
		ObjGrave grave = new ObjGrave(new GameObject("tile"), inParent, new GameObject("out"));
		// The grave starts empty, so both revives create new objects; the first one is named
		// "box".
		GameObject first = grave.CellReviveFromGrave();
		GameObject second = grave.CellReviveFromGrave();
		Assert.Equal("box", first.name);
		Assert.Same(inParent.transform, second.transform.parent);

		grave.CellDeadToGrave(second);
		grave.CellDeadToGrave(first);
		Assert.False(second.activeSelf);
		// Cells went in as second then first, and second comes back first, so revive takes the
		// oldest dead cell.
		Assert.Same(second, grave.CellReviveFromGrave());
		Assert.True(second.activeSelf);

		// Reset deactivates every live cell. The three revives then reuse first and second once
		// each and create one more, giving three children. That count would be lower if reset had
		// pooled a cell twice.
		grave.ResetCell();
		Assert.False(first.activeSelf || second.activeSelf);
		for (int i = 0; i < 3; ++i)
			grave.CellReviveFromGrave();
		Assert.Equal(3, inParent.transform.childCount);
		grave.ClearCell();
		// Unity's bool conversion is false for destroyed objects, so this checks that ClearCell
		// destroyed both; the parent is left with no children.
		Assert.False(first || second);
		Assert.Equal(0, inParent.transform.childCount);
	}
}
