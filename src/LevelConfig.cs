using UnityEngine;

/// <summary>
/// Level layouts live in Resources/Levels/level_N.txt: 15 lines, one a row (rows 4 units apart),
/// each with the codes of the left, centre and right lanes. The result is read as Op[lane, row].
/// </summary>
public class LevelConfig {

	public static int[,] LoadLevel(string name)
	{
		TextAsset archivo = Resources.Load("Levels/" + name) as TextAsset;
		string[] filas = archivo.text.Split('\n');
		int[,] Op = new int[3, 15];
		for (int j = 0; j < 15; j++)
		{
			string[] carriles = filas[j].Split(new char[] {' ', '\t', '\r'}, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < 3; i++)
			{
				Op[i, j] = int.Parse(carriles[i]);
			}
		}
		return Op;
	}
}
