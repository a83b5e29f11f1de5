namespace EVVONIACommon
{
	/// <summary>
	/// Item ids of the player's currencies.
	/// </summary>
	public enum MyItemElementType
	{
		MIET_GEM = 1,
		MIET_HEART = 2,
	}
}
