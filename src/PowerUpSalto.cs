/*
 * A pickup that doubles the player's jump force through MoverJugador's shared static multiplier,
 * then schedules a reset to 1 after 5 seconds.
 */
using UnityEngine;

public class PowerUpSalto : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            MoverJugador.multiplicadorFuerzaSalto = 2f;
            // Hiding the pickup stops further triggers while the reset is pending.
            gameObject.SetActive(false);
            Invoke("restablecerSalto", 5f);
        }
    }
    private void restablecerSalto()
    {
        MoverJugador.multiplicadorFuerzaSalto = 1f;
        Destroy(gameObject);
    }
}
