using UnityEngine;

public class SectorA : MonoBehaviour
{
    public PlayerA Jugador;
    public Light luz;//ilumincaion para pared de lava
    public TextureOffset lava;
    public bool Asignado;//si ya se asigno posición o no
    private bool Reseteado;//restablecer
    // Use this for initialization
    void Awake()
    {
        Jugador = GameObject.Find("Xico").GetComponent<PlayerA>();
        Reseteado = false;
    }

    void Start()
    {
        if(lava!=null)
        {
            lava.enabled=true;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if(luz!=null)
        {
            // The light is on only within 45 units of the runner, measured in 3D.
            if((Jugador.transform.position - transform.position).magnitude < 45)//que la pared este a una determinada distancia
            {
                luz.enabled = true;
            }
            else
            {
                luz.enabled=false;//apagar luzc
            }
        }
        if (!Jugador.Reset)
        {
            // Clearing the flag once Reset drops lets the next reset move the sector again.
            Reseteado = false;
        }
        if (Jugador.transform.position.z - 20 > transform.position.z) //Si le pasaron
        {
            // Once 20 units behind the runner, the sector counts as free for reassignment.
            Asignado= false;// marca que no esta en pared
        }
        // Reseteado makes the move back happen once per reset rather than every frame.
        if (Jugador.Reset && !Reseteado)
        {
            Asignado = false;
            transform.position = new Vector3(0, 0, -100);   //se regresa
            Reseteado = true;
        }

    }


    public void Rotar()
    {
        // The int overload excludes the maximum, so the turn is 0..359 degrees.
        transform.Rotate(0, Random.Range(0, 360), 0);
    }

    public void Escalar()
    {
        // The float overload includes both ends, so height is 4..12.
        transform.localScale = new Vector3(8, Random.Range(4f, 12f), 8);
    }
}
