// Stand-in for the engine's scene files (no Unity here): builds in code the object trees that the
// game's scripts look up, with the real scripts on them, and loads them as Unity loads a scene.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Load(string name)
	{
		// Unity's Application has no level builder to set, and there LoadLevel loads a scene file
		// added to the build; here the scene's objects come from Build.
		Application.levelBuilder = Build;
		Application.LoadLevel(name);
	}

	static void Build(string name)
	{
		if (name == "Mapscena")
			BuildMap();
		else if (name == "GameScene")
			BuildGame();
		else
			throw new ArgumentException("No scene " + name);
	}

	// The object at path under parent (a new root when parent is null), made where missing.
	static GameObject Make(GameObject parent, string path)
	{
		GameObject go = parent;
		foreach (string part in path.Split('/'))
		{
			Transform found = go == null ? null : go.transform.Find(part);
			if (found != null)
			{
				go = found.gameObject;
				continue;
			}
			GameObject child = new GameObject(part);
			if (go != null)
				child.transform.parent = go.transform;
			go = child;
		}
		return go;
	}

	static T Make<T>(GameObject parent, string path) where T : Component
	{
		return Make(parent, path).AddComponent<T>();
	}

	// A dialog under Root: its script, the animated Panel, and PanelBack and the close button
	// where it has them. As in the game, the Panel's close clip (chuangkou_xiaoshi for the windows,
	// tanchuang_guanbi for the pop-ups) ends by deactivating the dialog.
	static T Dialog<T>(GameObject root, bool back, bool close) where T : MonoBehaviour
	{
		GameObject dialog = Make(root, typeof(T).Name);
		Animation panel = Make<Animation>(dialog, "Panel");
		foreach (string clip in new string[] { "chuangkou_xiaoshi", "tanchuang_guanbi" })
			panel.SetEnd(clip, delegate { dialog.SetActive(false); });
		if (back)
			Make<Animation>(dialog, "PanelBack");
		if (close)
			Make(dialog, "Panel/Button-close");
		return dialog.AddComponent<T>();
	}

	static void BuildBox(GameObject root)
	{
		GameObject box = Dialog<DlgBox>(root, true, true).gameObject;
		Make(box, "Panel/Button-sure");
		Make<UILabel>(box, "Panel/Textbox");
		Make(box, "Panel/position").transform.localPosition = new Vector3(20, -60, 0);
	}

	static void BuildMap()
	{
		GameObject root = Make(null, "Root");
		root.AddComponent<LevelSelectionScript>();
		Make(Make<Animation>(null, "ButtonExchange").gameObject, "Sprite_exPrompt");
		Make(null, "ButtonMail/Sprite_exPrompt");
		Make<AudioSource>(null, "soundClick");
		BuildBox(root);

		GameObject award = Dialog<DlgAward>(root, true, true).gameObject;
		Make(award, "Panel/obj_award/jinbi");
		for (int i = 1; i <= 30; ++i)
		{
			GameObject slot = Make(award, "Panel/obj_award/ButtonAward" + i.ToString("00"));
			slot.transform.localPosition = new Vector3((i - 1) % 6 * 100, -((i - 1) / 6) * 100, 0);
			Make(slot, "doing");
			Make(slot, "done");
			Make<UISprite>(slot, "icon");
			Make<UILabel>(slot, "Label");
		}

		DlgExchange exchange = Dialog<DlgExchange>(root, true, true);
		exchange.ChangeObjCount = 12;
		for (int i = 1; i <= exchange.ChangeObjCount; ++i)
		{
			GameObject slot = Make(exchange.gameObject, "Panel/obj_exchange" + i.ToString("00"));
			Make<UISprite>(slot, "obj_award/icon");
			Make<UILabel>(slot, "obj_award/Label");
			Make<UILabel>(slot, "Label");
			Make(slot, "Button_exchange/Background01");
			Make(slot, "Button_exchange/Background02");
		}

		GameObject friend = Dialog<DlgFriend>(root, true, true).gameObject;
		foreach (string path in new string[] { "Panel/Button01", "Panel/Button02/Friendlist", "Panel/Button02/Del", "Panel/AddNote", "Panel/frinedNote", "Panel/ButtonAll" })
			Make(friend, path);
		Make<UIScrollView>(friend, "Panel/FriendList");
		Make<UIGrid>(friend, "Panel/FriendList/Grid");

		Dialog<DlgHelptips>(root, true, true);

		GameObject luck = Dialog<DlgLuck>(root, true, true).gameObject;
		foreach (string label in new string[] { "LabelName", "LabelDate", "LabelAllT", "LabelLove", "LabelMoney", "LabelWork", "LabelNote" })
			Make<UILabel>(luck, "Panel/" + label);
		foreach (string row in new string[] { "All", "Love", "Money", "Work" })
		{
			for (int i = 1; i <= 5; ++i)
				Make<UISprite>(luck, "Panel/" + row + "/star" + i.ToString("00") + "/sprite_stra02");
		}

		DlgMail mail = Dialog<DlgMail>(root, true, true);
		mail.UICount = 5;
		for (int i = 1; i <= mail.UICount; ++i)
		{
			GameObject row = Make(mail.gameObject, "Panel/GameObject/List/Grid/box" + i.ToString("00"));
			Make<UISprite>(row, "touxiang");
			Make(row, "Button-jieshou/jieshou");
			Make(row, "Button-jieshou/shanchu");
			Make<UILabel>(row, "Label");
			Make<UILabel>(row, "LabelCount");
			Make<UILabel>(row, "LabelTime");
		}
		Make(mail.gameObject, "Panel/GameObject/Button-JieShou");

		GameObject setting = Dialog<DlgSetting>(root, false, true).gameObject;
		Make<UISprite>(setting, "Panel/Head/headsprite");
		foreach (string label in new string[] { "Panel/account/name", "Panel/account/ID", "Panel/Version1/Labelversion", "Panel/Version2/Labelversion" })
			Make<UILabel>(setting, label);
		foreach (string path in new string[] { "Panel/music/Background", "Panel/music/Checkmark", "Panel/sound/Background", "Panel/sound/Checkmark", "Panel/wake" })
			Make(setting, path);

		GameObject cell = Make(null, "FriendBox");
		cell.AddComponent<FriendBox>();
		Make(cell, "ButtonTili");
		Make(cell, "ButtonAdd");
		Make(cell, "ButtonDel");
		Make<UILabel>(cell, "Label_name");
		Make<UISprite>(cell, "Sprite_head");
		// Unity's Resources has no Register; there Resources.Load finds assets placed in Resources
		// folders.
		Resources.Register("GamePrefab/FriendBox", cell);
	}

	static void BuildGame()
	{
		GameObject root = Make(null, "Root");
		root.AddComponent<InGameManager>();
		BuildBox(root);
		Make(root, "BackEff").SetActive(false);

		GameObject lose = Dialog<DlgLose>(root, true, false).gameObject;
		foreach (string button in new string[] { "Panel/ButtonLeft", "Panel/ButtonRight" })
		{
			Make<UILabel>(lose, button + "/LabelOld");
			Make<UILabel>(lose, button + "/LabelNew");
		}
		for (int i = 1; i <= 6; ++i)
		{
			Make<UISprite>(lose, "Panel/item" + i + "/Sprite-qipao");
			Make<UISprite>(lose, "Panel/item" + i + "/Sprite-item0");
			Make<UILabel>(lose, "Panel/item" + i + "/Label-num0");
		}

		GameObject toolBar = Make<Animation>(null, "ToolBar").gameObject;
		for (int i = 1; i <= 5; ++i)
		{
			GameObject button = Make<Animation>(toolBar, "ButtonItem" + i.ToString("00")).gameObject;
			button.transform.localPosition = new Vector3(i * 100, 0, 0);
			button.AddComponent<PropEvent>();
		}
		GameObject tips = Make(null, "ItemTIps");
		tips.AddComponent<PropEvent>();
		Make<UISprite>(tips, "Sprite_icon");
		Make<UILabel>(tips, "Label_info");
		Make<ParticleSystem>(null, "tubiao_dianji");
		Make<ParticleSystem>(null, "tubiao_xuanzhong_02");
		Make<UITexture>(null, "Sprite_fight_ditu");

		GameObject grid = Make(null, "Grid");
		for (int i = 1; i <= 4; ++i)
		{
			GameObject tile = Make(grid, "Tile" + i.ToString("00"));
			tile.transform.localPosition = new Vector3(i * 80, 0, 0);
			tile.AddComponent<PropEvent>();
		}
		Make<AudioSource>(null, "soundClick");
	}
}
