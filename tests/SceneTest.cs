using System;
using System.IO;
using System.Reflection;
using EVVONIANet;
using UnityEngine;
using Xunit;

// Scenes, the engine's clock and the game's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh start of the game: no saved settings, a new player and connection,
// and a game-server stand-in of its own; Load then loads a scene and runs its first frame.
public abstract class SceneTest : IDisposable
{
	protected GameServer server = new GameServer();
	protected Player player;

	protected SceneTest()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Reset<Player>();
		Reset<elNetManager>();
		player = elSingleton<Player>.Instance;
		elPlatformConfig.ServerPort = server.Port;
	}

	public void Dispose()
	{
		server.Dispose();
	}

	protected static void Reset<T>() where T : class, new()
	{
		typeof(elSingleton<T>).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	protected static void Load(string scene)
	{
		Scenes.Load(scene);
		Host.Frame();
	}

	protected static T Dialog<T>() where T : Component
	{
		return GameObject.Find("Root").transform.Find(typeof(T).Name).GetComponent<T>();
	}

	protected static void Tap(string path)
	{
		GameObject.Find(path).SendMessage("OnClick");
	}

	protected static string Label(Component c, string path)
	{
		return c.transform.Find(path).GetComponent<UILabel>().text;
	}

	protected static string Sprite(Component c, string path)
	{
		return c.transform.Find(path).GetComponent<UISprite>().spriteName;
	}

	protected static bool Active(Component c, string path)
	{
		return c.transform.Find(path).gameObject.activeSelf;
	}

	protected static bool Playing(Component c, string path, string clip)
	{
		return c.transform.Find(path).animation.IsPlaying(clip);
	}

	// The index-th packet the server stand-in received, read as T.
	protected T Received<T>(int index) where T : elPacket, new()
	{
		T packet = new T();
		packet.ByteToPacket(server.Packets(index + 1)[index]);
		return packet;
	}

	protected void NothingMoreReceived(int count)
	{
		Assert.Equal(count, server.Packets(count + 1).Count);
	}
}
