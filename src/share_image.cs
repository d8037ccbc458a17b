using UnityEngine;
using System.IO;

/// <summary>
/// Writes a background image from Resources/images into persistentDataPath under its own name and
/// hands that file to the phone's share sheet.
/// </summary>
public class share_image {

	public static void share_social(string ImageToShare)
	{
		Texture2D texture = Resources.Load("images/" + Path.GetFileNameWithoutExtension(ImageToShare)) as Texture2D;
		string path = Path.Combine(Application.persistentDataPath, ImageToShare);
		File.WriteAllBytes(path, texture.EncodeToPNG());
		Application.OpenURL("file://" + path);
	}
}
