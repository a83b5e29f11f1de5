/*
 * Xunit tests of the friend dialog. Open loads Mapscena and feeds SetData a list built by List,
 * then the tests check the grid of FriendBox cells and the packets that gifting, deleting and
 * adding send. Cells are read by grid index, so removing one shifts the rest down.
 */
using EVVONIANet;
using UnityEngine;
using Xunit;

public class FriendTests : SceneTest
{
	DlgFriend dialog;
	Transform grid;

	void Open(params ulong[] guids)
	{
		Load("Mapscena");
		dialog = Dialog<DlgFriend>();
		grid = dialog.transform.Find("Panel/FriendList/Grid");
		dialog.SetData(List(guids));
	}

	static byte[] List(params ulong[] guids)
	{
		Packet_Friend_List_SC sc = new Packet_Friend_List_SC();
		sc.m_count = (byte)guids.Length;
		sc.m_friendList = new elFriendInfo[guids.Length];
		for (int i = 0; i < guids.Length; ++i)
		{
			sc.m_friendList[i].m_id = guids[i];
			// Each friend is named F plus its guid and given constellation 2, which the tests
			// expect to show as head03.
			sc.m_friendList[i].m_name = ("F" + guids[i]).ToCharArray();
			sc.m_friendList[i].m_constellation = 2;
		}
		return sc.PacketToByte();
	}

	FriendBox Cell(int index)
	{
		return grid.GetChild(index).GetComponent<FriendBox>();
	}

	[Fact]
	public void SetData_OneCellEach_GiftAllAfterTheBoxClosedSendsOneRequestForThoseNotGifted()
	{
		player.m_guid = 9;
		Open(11, 12, 13);
		Dialog<DlgBox>().Show(true, "Delete all?");
		// A box opened and closed over the dialog leaves the dialog shown.
		Tap("DlgBox/Panel/Button-close");
		Host.Frame();
		Assert.True(dialog.IsShow());
		Assert.Equal(3, grid.childCount);
		Assert.Equal("F12", Label(Cell(1), "Label_name"));
		Assert.Equal("head03", Sprite(Cell(1), "Sprite_head"));
		Assert.True(Cell(0).m_ButtonTili.activeSelf);
		// Cell 0's gift goes out first, so the gift-all packet, received second, lists two
		// friends, with 13 second.
		Cell(0).m_ButtonTili.SendMessage("OnClick");

		Tap("Panel/ButtonAll");
		Packet_Friend_Give_CS cs = Received<Packet_Friend_Give_CS>(1);
		Assert.Equal(9UL, cs.m_guid);
		Assert.Equal(2, cs.m_giveInfoNum);
		Assert.Equal(13UL, cs.m_giveInfo[1].m_friendGuid);
		Assert.Equal((byte)EVVONIACommon.MyItemElementType.MIET_HEART, cs.m_giveInfo[1].m_itemType);
		Assert.False(Cell(0).m_ButtonTili.activeSelf || Cell(1).m_ButtonTili.activeSelf);
	}

	[Fact]
	public void DeleteMode_CellDeleteSendsAndRemoves_SecondTapAsksForList()
	{
		Open(11, 12);
		Tap("Panel/Button02");
		Assert.Equal(2, dialog.m_IsFriendState);
		Assert.True(Cell(0).m_ButtonDel.activeSelf);
		Assert.False(Cell(0).m_ButtonTili.activeSelf);

		Cell(0).m_ButtonDel.SendMessage("OnClick");
		Assert.Equal(11UL, Received<Packet_Friend_Del_CS>(0).m_friendGuid);
		Assert.Equal(1, grid.childCount);
		// Deleting removes the cell at once, which leaves guid 12 at index 0.
		Assert.Equal(12UL, Cell(0).D_guid);

		Tap("Panel/Button02");
		Assert.Equal(0, dialog.m_IsFriendState);
		Received<Packet_Friend_Request_CS>(1);
	}

	[Fact]
	public void AddList_AsksServer_CellAddSendsAndRemoves()
	{
		Open();
		Tap("Panel/Button01");
		Received<Packet_Friend_AddList_CS>(0);
		dialog.Init(1);
		dialog.SetAddData(0, 21, "New", 4);
		dialog.Show(true);
		Assert.Equal("New", Label(Cell(0), "Label_name"));
		Assert.False(Cell(0).m_ButtonTili.activeSelf);

		Cell(0).m_ButtonAdd.SendMessage("OnClick");
		Assert.Equal(21UL, Received<Packet_Friend_Add_CS>(1).m_friendGuid);
		Assert.Equal(0, grid.childCount);
	}

	[Fact]
	public void CellGift_StaysHiddenThatDay_NewDayClearsIt_CloseDestroysCells()
	{
		Open(11);
		FriendBox cell = Cell(0);
		cell.m_ButtonTili.SendMessage("OnClick");
		Assert.Equal(11UL, Received<Packet_Friend_Give_CS>(0).m_giveInfo[0].m_friendGuid);
		dialog.SetData(List(11));
		// A gift is remembered across a new list for the same friend, so the button stays hidden.
		Assert.False(Cell(0).m_ButtonTili.activeSelf);

		dialog.Show(false);
		Assert.Equal(0, grid.childCount);
		// Closing destroys the cells, and the old reference tests false through the bool operator
		// of UnityEngine.Object.
		Assert.False(cell);

		// Changing the stored LastDay makes the next Open count as a new day, and the gift button
		// shows again.
		elGameConfig.Set("LastDay", 20000101);
		Open(11);
		Assert.True(Cell(0).m_ButtonTili.activeSelf);
	}
}
