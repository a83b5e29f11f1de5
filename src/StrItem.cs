/// <summary>
/// An item id and count, as the gift-pack offer lists them.
/// </summary>
public struct StrItem
{
	public int ItemId;
	public int ItemCount;

	public void Init(int id, int count, int type)
	{
		ItemId = id;
		ItemCount = count;
	}

	public void Reset()
	{
		ItemId = 0;
		ItemCount = 0;
	}
}
