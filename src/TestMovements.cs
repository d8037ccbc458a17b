using UnityEngine;

/// <summary>
/// Spine turn test. A or D turns the spine OffsetAngle per frame up to MaxAngle, then Restore turns
/// it back to centre.
/// </summary>
public class TestMovements : MonoBehaviour
{
	GameObject Xico;//ameObject para animar a Xico
	GameObject Spine;//specifica la parte del cuerpo a utilizar
	
	public float OffsetAngle = 5F;
	public int MaxAngle = 45;
	private int CompleteRotation = 360;
	private int DefaultAngle;
	
	//Variables booleanas para evaluar si se quiere mover el personaje
	private bool GoRight = false;
	private bool GoLeft = false;
	
	//Variable para identificar el retorno a la posicion inicial en caso de moverlo
	private bool Restore = false;
        
		/// <summary>
	/// Asigna las propiedades para la animacion de "Xico"
	/// </summary>
	void Start ()
	{
		//Almacena el objeto "GameObject" con el identificador "xico"
		Xico = GameObject.Find("xico");
		
        //Almacena el objeto "GameObject" con el identificador "xico/hip/spine"
		//en caso de mover alguna parte del cuerpo de el                        
		Spine = GameObject.Find("xico/hip/spine");
	}
	
	/// <summary>
	/// Despliega la animacion pertinente de acuerdo a las teclas tecleadas
	/// </summary>
	void LateUpdate ()
	{
		//Reproducir la animacion running
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Xico.animation.Play("running");
		}
		
		//Si se teclea "a" mover a la izquierda
		if (Input.GetKeyDown(KeyCode.A))
		{
			GoLeft = true;
		}
		
		//Si se teclea "d" mover a la derecha
		if (Input.GetKeyDown(KeyCode.D))
		{
			GoRight = true;
			Debug.Log("GoRight = " + GoRight);
		}
		
		//Animacion de regreso al centro del eje de simetria
		if (Restore)
		{
			Debug.Log("Restore = " + Restore);
			Debug.Log("newAngle = " + (int)Spine.transform.localEulerAngles.y);
			
			// Euler Y reads back in 0..360, so a right turn is stored near 360. With MaxAngle 45,
			// values of 315 or more mean turned right.
			if ((int)Spine.transform.localEulerAngles.y >= (CompleteRotation - MaxAngle))
			{
				float newAngle = Spine.transform.localEulerAngles.y + OffsetAngle;
				Debug.Log("newAngle 1= " + newAngle + " - "  + Spine.transform.localEulerAngles.y);
				
				// Passing 360 means back at centre, so the restore ends and snaps to DefaultAngle.
				if (newAngle >= CompleteRotation)
				{
					Restore = false;
					Spine.transform.localEulerAngles = new Vector3(0, DefaultAngle, 0);
				}
				else
				{
					Spine.transform.localEulerAngles = new Vector3(0, newAngle, 0);
				}
			}
			
			// Values of 45 or less mean turned left. They are reduced until they reach 0.
			if ((int)Spine.transform.localEulerAngles.y <= MaxAngle)
			{
				float newAngle = Spine.transform.localEulerAngles.y - OffsetAngle;
				Debug.Log("newAngle 2= " + newAngle + " - "  + Spine.transform.localEulerAngles.y);
				
				if (newAngle <= 0)
				{
					Restore = false;
					Spine.transform.localEulerAngles = new Vector3(0, DefaultAngle, 0);
				}
				else
				{
					Spine.transform.localEulerAngles = new Vector3(0, newAngle, 0);
				}
			}
				
		}
		else
		{
			//Si presiona ir a la derecha y la posicion es 0 o mayor a 315
			//Entonces simplemente girar en un offset a la derecha
			if (GoRight)
			{
				//Si el valor de Y del transform es 0  o   mayor a 315 grados
				if ((int)Spine.transform.localEulerAngles.y  == 0  ||   (int)Spine.transform.localEulerAngles.y > (CompleteRotation - MaxAngle))
				{
					//Restar el offset en la posición original
					float newAngle = Spine.transform.localEulerAngles.y - OffsetAngle;
					Debug.Log("GoRight newAngle = " + newAngle + " - "  + Spine.transform.localEulerAngles.y);
					
					// From centre, 0 − 5 = −5 is read back as 355, which passes the > 315 test on
					// later frames.
					Spine.transform.localEulerAngles = new Vector3(0, newAngle, 0);
						
				}
				else
				{
					//De lo contario se posiciona en el grado mas cercano
					Spine.transform.localEulerAngles = new Vector3(0, (CompleteRotation -  MaxAngle), 0); 
					
					//Detener el giro
					GoRight = false;
					
					// The turn is already clamped to 315, and the next frame starts turning it
					// back.
					Restore = true;
					
					Debug.Log("Go right = " + GoRight);
				}
			}
			
			
			//Si se quiere mover a la izquierda y la posición es menor a 45
			//Desplazarse en un offset
			if (GoLeft)
			{
				Debug.Log("X = " + Spine.transform.localEulerAngles.y);
				
				if ((int)Spine.transform.localEulerAngles.y == 0 || (int)Spine.transform.localEulerAngles.y < MaxAngle)
				{
					float newAngle = Spine.transform.localEulerAngles.y + OffsetAngle;
					// The angle changes per frame, not per second. At 5 per frame, a left turn
					// reaches 45 in nine frames.
					Spine.transform.localEulerAngles = new Vector3(0, newAngle, 0);
						
				}
				else
				{
					//De lo contario se asigna al grado mas cercano
					Spine.transform.localEulerAngles = new Vector3(0, MaxAngle, 0);
					
					//Detiene el giro
					GoLeft = false;
					
					// The turn is clamped to MaxAngle, and the next frame starts turning it back.
					Restore = true;
					
					Debug.Log("Go left = " + GoLeft);
				}
			}
		}
	}
}
