/// <summary>
/// Head sprite names, one for each of the 12 constellations.
/// </summary>
public class DataBaseManager
{
	public string[] HeadName = { "head01", "head02", "head03", "head04", "head05", "head06",
		"head07", "head08", "head09", "head10", "head11", "head12" };
}
