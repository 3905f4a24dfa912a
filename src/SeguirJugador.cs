/*
 * Camera follow in LateUpdate, after the player has moved that frame. X tracks the player clamped
 * to a fixed range, z stays at -10, and y is eased with SmoothDamp toward a target. That target
 * depends on whether the player is low (clamped band plus dead zone) or high (two units above the
 * player).
 */
using UnityEngine;

public class SeguirJugador : MonoBehaviour
{
    [SerializeField]
    private float velocidadCamara = 5f;

    [SerializeField]
    private float alturaMinima = 5f;

    [SerializeField]
    private float alturaMaxima = 11f;

    [SerializeField]
    private float zonaMuerta = 0.1f;

    private GameObject jugador;

    private Vector3 nPosCamara;

    private float destinoY;
    private float suavizadoVelY;

    private void Start()
    {
        jugador = GameObject.FindGameObjectWithTag("Player");
    }

    private void LateUpdate()
    {
        nPosCamara = jugador.transform.position + new Vector3(0f, 0f, -10f);


        // Example: player at y 2 gives target 5 after clamping; a camera at 4.95 is within the 0.1
        // dead zone, so it stays.
        if (jugador.transform.position.y <= 4f)
        {
            
            float cameraCurrentY = transform.position.y;

            
            float targetY = Mathf.Clamp(nPosCamara.y, alturaMinima, alturaMaxima);

           
            if (Mathf.Abs(targetY - cameraCurrentY) > zonaMuerta)
            {
                destinoY = targetY;
            }
            else
            {
                destinoY = cameraCurrentY; 
            }
        }
        else
        {
            // Above y 4 no clamping applies; player at y 6 gives target 8.
            destinoY = nPosCamara.y + 2f; 
        }
        
        // suavizadoVelY carries SmoothDamp's velocity between frames, and 0.15 s is its
        // approximate settle time.
        float posY = Mathf.SmoothDamp(transform.position.y, destinoY, ref suavizadoVelY, 0.15f);

        transform.position = new Vector3(Mathf.Clamp(nPosCamara.x, -0.35f, 70.5f), posY, nPosCamara.z);

    }
}
