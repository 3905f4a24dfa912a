/*
 * Damages the player in a fire zone: entering costs 5 health at once, and staying costs 2 more
 * every tiempoEntreDaño seconds until the player leaves.
 */
using UnityEngine;

public class Fuego : MonoBehaviour
{
    private bool enFuego;
    private VidaJugador jugador;
    private float contadorTiempo;
    [SerializeField]
    private float tiempoEntreDaño;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player with VidaJugador when the scene starts; this reference
        // takes the periodic damage.
        jugador = GameObject.FindGameObjectWithTag("Player").GetComponent<VidaJugador>();
    }

    // Update is called once per frame
    void Update()
    {
        if(enFuego)
        {
            contadorTiempo += Time.deltaTime;
            // With tiempoEntreDaño = 1, a 2.5 s stay costs 5 + 2 + 2 = 9.
            if(contadorTiempo >= tiempoEntreDaño)
            {
                jugador.perderVida(2);
                contadorTiempo = 0;

            }
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            collision.GetComponent<VidaJugador>().perderVida(5);
            enFuego = true;
            // Restarting the timer makes the first periodic hit fall a full interval after the
            // entry hit.
            contadorTiempo = 0;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            enFuego = false;
            contadorTiempo = 0;
        }
    }
}
