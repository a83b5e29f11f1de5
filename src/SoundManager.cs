/// <summary>
/// The music and sound switches: read from the saved settings at start (on when never saved).
/// </summary>
public class SoundManager
{
	public static bool musicOn = Load("Music");
	public static bool soundOn = Load("Sound");

	static bool Load(string key)
	{
		int on = 1;
		elGameConfig.Get(key, ref on);
		return on != 0;
	}

	public void SaveMusic()
	{
		elGameConfig.Set("Music", musicOn ? 1 : 0);
	}

	public void SaveSound()
	{
		elGameConfig.Set("Sound", soundOn ? 1 : 0);
	}
}
