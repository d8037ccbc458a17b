/*
 * Destroys this object once the runner "Xico" is more than 10 units past it in z, or while the
 * runner's Reset is set, unless Prime is true.
 */
using UnityEngine;

public class Rainbow : MonoBehaviour 
{
    public PlayerA Jugador;
    public bool Prime;

    void Awake()
    {
        Jugador = GameObject.Find("Xico").GetComponent<PlayerA>();

    }

    void Start()
    {
    }

    void Update()
    {
        if (Jugador.PosZ - 10 > transform.position.z && !Prime) //si le pasaron
        {
            Destroy(gameObject,0);   //se "elimina"
        }
        if (Jugador.Reset && !Prime)
        {
            Destroy(gameObject, 0);
        }

    }
}
