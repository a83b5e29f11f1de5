/// <summary>
/// The texts the dialogs show.
/// </summary>
public static class LanguageManager
{
	public static string lackitem = "Not enough items for this exchange.";
	public static string awardtext = "x";
	public static string BuySucc = "Purchase successful!";
	/// <summary>
	/// The leading and trailing spaces let this text stand between two other words without more
	/// spacing.
	/// </summary>
	public static string SendMail = " sent you ";
	/// <summary>
	/// This text and the next start with a space, so they can follow a number directly.
	/// </summary>
	public static string tian = " days";
	public static string shi = " hours";
	public static string zongyunshi = "Overall";
	public static string aiqing = "Love";
	public static string caiyun = "Wealth";
	public static string gongzuo = "Work";
	public static string SwitchText = "Tap two tiles to swap them.";
	public static string SwapSoFarText = "Tap a tile to swap it with a far one.";
	public static string KillOneText = "Tap a tile to remove it.";
	public static string[] XingzuoName = { "Aries", "Taurus", "Gemini", "Cancer", "Leo", "Virgo",
		"Libra", "Scorpio", "Sagittarius", "Capricorn", "Aquarius", "Pisces" };
	/// <summary>
	/// These pair with XingzuoName by index: Aries, at 0, has 3.21-4.19.
	/// </summary>
	public static string[] XingzuoData = { "3.21-4.19", "4.20-5.20", "5.21-6.21", "6.22-7.22",
		"7.23-8.22", "8.23-9.22", "9.23-10.23", "10.24-11.22", "11.23-12.21", "12.22-1.19",
		"1.20-2.18", "2.19-3.20" };
	public static string[] XingzuoYunShi = { "A good day to meet old friends.",
		"Luck follows patience today.", "Try something new today." };
	/// <summary>
	/// Indexed by item id: MIET_GEM (1) is "gems" and MIET_HEART (2) is "hearts", while index 0
	/// matches no id in MyItemElementType.
	/// </summary>
	public static string[] ItemName = { "", "gems", "hearts" };
}
