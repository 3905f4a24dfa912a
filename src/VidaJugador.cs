/*
 * Holds the player's health value and exposes methods to change or read it. It also sends the
 * player back to the respawn point on touching a Respawn-tagged trigger.
 */
using UnityEngine;

public class VidaJugador : MonoBehaviour
{
    SystemRespawn respawn;
    [SerializeField]
    private int vida = 100;


    // Start is called before the first frame update
    void Start()
    {
        // Takes the first SystemRespawn found in the scene; one must exist before a Respawn
        // trigger is touched.
        respawn = FindObjectOfType<SystemRespawn>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Respawn"))
        {
            respawn.Respawn();
        }
    }

    public void perderVida(int decrementoVida)
    {
        // Both branches lower health by the magnitude: perderVida(-3) also subtracts 3.
        if(decrementoVida > 0)
        {
            vida -= decrementoVida;
        }
        else
        {
            vida += decrementoVida;
        }
    }
    public void ganarvida(int incrementoVida)
    {
        // Mirror of perderVida: ganarvida(-4) still adds 4.
        if (incrementoVida > 0)
        {
            vida += incrementoVida;
        }
        else
        {
            vida -= incrementoVida;
        }
    }
    public void modificarVida(int modificar)
    {
        // Unlike the two methods above, the sign is kept, so negative values lower health.
        vida += modificar;
    }
    public int consultarVida()
    {
        return vida;
    }
}
