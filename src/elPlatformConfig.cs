/// <summary>
/// The build's version and the game server's address (this machine unless set otherwise).
/// </summary>
public static class elPlatformConfig
{
	public static string Version = "1.0.0";
	public static string ServerHost = "127.0.0.1";
	public static int ServerPort = 7100;
}
