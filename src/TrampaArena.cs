/*
 * Slows the player to a fifth of normal speed while inside the sand trigger by setting
 * MoverJugador's static multiplier, and sets it back to 1 on exit.
 */
using UnityEngine;

public class TrampaArena : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            MoverJugador.multiplicadorVelocidad = 0.2f;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            MoverJugador.multiplicadorVelocidad = 1f;
        }
    }
}
