/*
 * Lowers this object as the runner found as "Xico" nears its parent. Each frame the z gap from the
 * runner (plus 3) to the parent is clamped to 0–20 and scaled to a height of 0–8. While the gap is
 * at least 0 and under 18 and the runner's bFx is set, Sound plays near the object.
 */
using UnityEngine;
using System.Collections;	//using IEnumerator

public class Proximity_grille : MonoBehaviour {

	private PlayerA Target;
	
	private  int ModulesLength = 16;
	private  int	ModulesNum = 6;
	
	private float MaxLength;
	public  float	CurrentDistance;
	
	private float FinalPos;
	public float CurrentPos;

    public AudioClip Sound;
	
	// Use this for initialization
	void Start () {
			
		Target = GameObject.Find("Xico").GetComponent<PlayerA>();
	
		
		MaxLength = ModulesLength * ModulesNum;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Target!=null)
		{
			move_grille();
		}
	
	}
	
	void move_grille()
	{
		CurrentDistance = gameObject.transform.parent.position.z - (Target.transform.position.z +3);
		
		if (CurrentDistance < 0)
		{			
			CurrentDistance = 0;				
		}
		else if (CurrentDistance < 18)
		{
			if (Target.bFx)
			{
                AudioSource.PlayClipAtPoint(Sound, new Vector3(0, transform.position.y, transform.position.z - 6));
			}
		}
		else if (CurrentDistance > 20)
		{
			CurrentDistance = 20;
		}
		
		// Linear map: a gap of 10 gives a height of 4, and a gap of 20 or more gives 8.
		CurrentPos = CurrentDistance *8/20;
		
		Vector3 temp = transform.position;
		temp.y = CurrentPos;
		transform.position = temp;
			
		
	}
	
}
