/*
 * A pickup that multiplies the player's horizontal speed by 5 through MoverJugador's shared static
 * multiplier, then schedules a reset to 1 after 5 seconds.
 */
using UnityEngine;

public class PowerUpVelocidad : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        { 
            MoverJugador.multiplicadorVelocidad = 5f;
            gameObject.SetActive(false);
            Invoke("restablecerVelocidad", 5f);
        }
    }
    private void restablecerVelocidad()
    {
        // Resets to 1 regardless of any other effect that changed the multiplier meanwhile.
        MoverJugador.multiplicadorVelocidad = 1f;
        Destroy(gameObject);
    }
}
