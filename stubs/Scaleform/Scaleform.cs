// Stand-in for Scaleform GFx, which no registry serves: the licence step, the movie and the values
// that the game calls. No Flash movie is played. The licence check refuses every key, so SFMgr stays
// null and no movie is ever loaded or registered.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Scaleform
{
	public class SFManager { }

	public enum ScaleModeType
	{
		SM_ExactFit
	}

	public class SFMovieCreationParams
	{
		public readonly string MovieName;
		public readonly int Depth;
		public ScaleModeType TheScaleModeType;

		public SFMovieCreationParams(string movieName, int depth)
		{
			MovieName = movieName;
			Depth = depth;
		}
	}

	public class SFCamera : MonoBehaviour
	{
		static string licenseKey;
		public SFManager SFMgr;

		public static void SF_SetKey(string key)
		{
			licenseKey = key;
		}

		/// <summary>
		/// The licence step: this stand-in accepts no key, so it logs the refusal and leaves SFMgr null.
		/// </summary>
		public IEnumerator Start()
		{
			Debug.Log("Scaleform: licence key refused (" + licenseKey + "); no movie will load");
			yield break;
		}

		public void Update() { }

		public static SFMovieCreationParams CreateMovieCreationParams(string swfName, int depth)
		{
			return new SFMovieCreationParams(swfName, depth);
		}
	}

	public class Movie
	{
		public readonly SFManager Manager;
		public readonly SFMovieCreationParams Params;
		public bool Focus;
		public int[] Viewport;

		public Movie(SFManager sfmgr, SFMovieCreationParams cp)
		{
			Manager = sfmgr;
			Params = cp;
		}

		public void SetFocus(bool focus)
		{
			Focus = focus;
		}

		public void SetViewport(int ox, int oy, int width, int height)
		{
			Viewport = new[] { ox, oy, width, height };
		}
	}

	/// <summary>
	/// The movie's root. Each Invoke is printed as "HUD &lt;- name(arg, arg)" and kept, in order, in Calls.
	/// </summary>
	public class Value
	{
		public readonly List<string> Calls = new List<string>();

		public void Invoke(string name, params object[] args)
		{
			string call = name + "(" + string.Join(", ", args) + ")";
			Calls.Add(call);
			Console.WriteLine("HUD <- " + call);
		}
	}
}
