// Stand-in for NGUI (not served by any registry): the widgets and events the game's dialogs use,
// with no rendering.
namespace UnityEngine
{
	public class UIEventListener : MonoBehaviour
	{
		public delegate void VoidDelegate(GameObject go);
		public VoidDelegate onClick;

		void OnClick()
		{
			if (onClick != null)
				onClick(gameObject);
		}

		public static UIEventListener Get(GameObject go)
		{
			UIEventListener listener = go.GetComponent<UIEventListener>();
			if (listener == null)
				listener = go.AddComponent<UIEventListener>();
			return listener;
		}
	}

	public class UISprite : MonoBehaviour
	{
		public string spriteName = string.Empty;
	}

	public class UILabel : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class UITexture : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	// Lays its children out in one column, cellHeight apart, on the Update after repositionNow.
	public class UIGrid : MonoBehaviour
	{
		public float cellHeight = 100;
		public bool repositionNow;

		void Update()
		{
			if (!repositionNow)
				return;
			repositionNow = false;
			for (int i = 0; i < transform.childCount; ++i)
				transform.GetChild(i).localPosition = new Vector3(0, -i * cellHeight, 0);
		}
	}

	// Has no scroll bars here, so there is no position of theirs to update.
	public class UIScrollView : MonoBehaviour
	{
		public void UpdatePosition()
		{
		}
	}
}
