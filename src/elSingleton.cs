/// <summary>
/// One shared instance of T, made on first use.
/// </summary>
public class elSingleton<T> where T : class, new()
{
	static T s_Instance;

	public static T Instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = new T();
			return s_Instance;
		}
	}
}
