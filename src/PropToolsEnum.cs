/// <summary>
/// The prop tools in the order of the level's tool buttons, ButtonItem01 to ButtonItem05.
/// </summary>
public enum PropToolsEnum
{
	None,
	Shuffle,
	KillOne,
	SetSuper,
	Switch,
	SwapSoFar,
}
