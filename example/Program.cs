using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the first scene, runs its first frame, then reads standard input until it
/// ends. a, d, w, s or space press that key in the next frame; a number runs that many frames. After
/// each line one status line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.SceneLoader = Escenas.Nivel;
		PlayerA jugador = Escenas.Xico();
		Engine.Frame();
		Console.WriteLine(Estado(jugador));
		string linea;
		while ((linea = Console.ReadLine()) != null)
		{
			string orden = linea.Trim().ToLowerInvariant();
			int frames;
			if (orden == "a")
				Engine.Press(KeyCode.A);
			else if (orden == "d")
				Engine.Press(KeyCode.D);
			else if (orden == "w")
				Engine.Press(KeyCode.W);
			else if (orden == "s")
				Engine.Press(KeyCode.S);
			else if (orden == "space" || (orden == "" && linea.Length > 0))
				Engine.Press(KeyCode.Space);
			else if (int.TryParse(orden, out frames))
			{
				for (int i = 0; i < frames; i++)
					Engine.Frame();
			}
			Console.WriteLine(Estado(jugador));
		}
	}

	static string Estado(PlayerA j)
	{
		string carril = j.CarrilIzq ? "left" : j.CarrilDer ? "right" : "centre";
		string poderes = (j.Turbo ? "turbo " : "") + (j.Escudo ? "shield " : "") + (j.Iman ? "magnet " : "") + (j.Puntos2X ? "2x " : "");
		Vector3 p = j.transform.position;
		return string.Format("frame {0} z {1:0.00} x {2:0.00} y {3:0.00} lane {4} score {5} total {6} menu {7} pause {8} power-ups [{9}] metres {10}",
			Engine.FrameCount, p.z, p.x, p.y, carril, j.Score, j.TotalScore, j.Menu, j.Pausa, poderes.Trim(), j.metros);
	}
}
