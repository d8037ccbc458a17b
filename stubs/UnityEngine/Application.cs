// Stand-in for the Unity engine: Application, Screen, Resources, Debug and the small types beside them.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Engine.DataPath);
				return Engine.DataPath;
			}
		}

		/// <summary>At the end of the frame: every root not kept by DontDestroyOnLoad goes, then Engine.SceneLoader builds the scene.</summary>
		public static void LoadLevel(string name)
		{
			Engine.PendingScene = name;
		}

		/// <summary>The phone's browser or share sheet is not here: the URL is printed and kept in Engine.OpenedURLs.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
			Engine.OpenedURLs.Add(url);
		}
	}

	/// <summary>A phone held upright.</summary>
	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class Resources
	{
		/// <summary>
		/// The file Resources/path.* beside the assembly: .png and .jpg give a Texture2D, .txt a TextAsset;
		/// a missing file gives null.
		/// </summary>
		public static Object Load(string path)
		{
			string full = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path);
			if (!Directory.Exists(Path.GetDirectoryName(full)))
				return null;
			foreach (string file in Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full))
					continue;
				switch (Path.GetExtension(file).ToLowerInvariant())
				{
				case ".png":
				case ".jpg":
					return new Texture2D { name = Path.GetFileNameWithoutExtension(file), bytes = File.ReadAllBytes(file) };
				case ".txt":
					return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
				}
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
