using UnityEngine;

/// <summary>
/// Power-up behaviour: coins are pulled toward the runner while its magnet is on, and the object
/// removes itself once passed or on reset unless Prime is set.
/// </summary>
public class PowerUp : MonoBehaviour
{
    public enum TipoPwr
    {
        Coin,   Magneto,    Aceleracion,  Escudo,   Puntos2X,   ObstaculoLateral,   ObstaculoSuperior,    ObstaculoInferior, CoinSnRot
    }

    public PlayerA Jugador;
    public TipoPwr tipopwr;
    public bool Prime;
    
    // Use this for initialization
    void Awake()
    {
        Jugador = GameObject.Find("Xico").GetComponent<PlayerA>();
    
    }
    
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!Jugador.Pausa)
        {
            if (tipopwr == TipoPwr.Coin || tipopwr == TipoPwr.CoinSnRot)
            {
                // Pull only while the magnet is on, the coin is not behind the runner's Z, and it
                // is within 10 units.
                if (((Jugador.Iman) && (Jugador.PosZ <= transform.position.z)) &&
                    (Vector3.Distance(Jugador.transform.position, transform.position) < 10))
                {
                    float vel = 8;
                    // Inside 4 units the speed doubles. At 60 fps, 8*0.016 ≈ 0.13 of the remaining
                    // gap is closed per frame, and 16 closes about 0.27.
                    if (Vector3.Distance(Jugador.transform.position, transform.position) < 4f)
                        vel = 16;
                    transform.position = Vector3.Slerp (transform.position, Jugador.caja.transform.position, vel*Time.deltaTime);
                    // Y is pinned to the caja height after the slerp, so the coin stays level with
                    // it.
                    transform.position = new Vector3(transform.position.x, Jugador.caja.transform.position.y, transform.position.z);
                }
            }
        }
    }

    void FixedUpdate()
    {
        // Objects more than 10 units behind the runner are removed. Prime ones are kept. A passed
        // obstacle counts once as dodged, slid under or jumped over.
        if (Jugador.PosZ - 10 > transform.position.z && !Prime) //si le pasaron
        {
            if (tipopwr == TipoPwr.ObstaculoLateral)
                Jugador.HitLados++;
            if (tipopwr == TipoPwr.ObstaculoSuperior)
                Jugador.HitArriba++;
            if (tipopwr == TipoPwr.ObstaculoInferior)
                Jugador.HitAbajo++;
            Destroy(gameObject,0);   //se "elimina"
        }
        if (!Jugador.Pausa && tipopwr == TipoPwr.Coin)
        {
            // Only Coin spins, 7 degrees per physics step. CoinSnRot is pulled but never rotated.
            transform.Rotate(0,0,7);
        }
        if (Jugador.Reset & !Prime)
        {
            Destroy(gameObject,0);
        }
    }
}
