/*
 * Relays a trigger zone's player enter and exit events to the enemy AI's chase flag, switching
 * EnemigoIA between patrolling and chasing.
 */
using UnityEngine;

public class EnemigoDeteccionJugador : MonoBehaviour
{
    private EnemigoIA enemigo;
    // Start is called before the first frame update
    void Start()
    {
        // Searches this object and then its parents, so the detection collider can sit on a child
        // of the enemy.
        enemigo = GetComponentInParent<EnemigoIA>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            enemigo.persecucion = true;
        }
        
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            enemigo.persecucion = false;
        }
       
    }

}
