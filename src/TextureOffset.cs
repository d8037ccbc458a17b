/*
 * Scrolls material textures. The offset is speed times time since start, so a speed of 0.1 at 5
 * seconds gives 0.5. It is set on the main and bump maps when those flags are enabled.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour {
	
public float scrollSpeedX = 0.1f;
public float scrollSpeedY = 0.1f;
public bool main = true;
public bool bump = true;
	
	
	void Update ()
	{
	
		float OffsetX = scrollSpeedX * Time.time;
		float OffsetY = scrollSpeedY * Time.time;	
		
		if (main)
			renderer.material.SetTextureOffset("_MainTex", new Vector2(OffsetX, OffsetY));
		if (bump)
			renderer.material.SetTextureOffset("_BumpMap", new Vector2(OffsetX, OffsetY));

	}

}
