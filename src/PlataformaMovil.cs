/*
 * Moves a platform along a loop of waypoint objects at a fixed speed, and parents the player to it
 * while they touch so the player rides along.
 */
using UnityEngine;

public class PlataformaMovil : MonoBehaviour
{
    private int indice;
    [SerializeField]
    private float velocidadMovimiento;

    public GameObject[] puntosDestino;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A 0.5 unit arrival radius switches target before reaching it exactly; with three points
        // the order is 0, 1, 2, 0.
        if( Vector2.Distance(transform.position, puntosDestino[indice].transform.position) <= 0.5f)
        {
            indice++;
            if (indice >= puntosDestino.Length)
            {
                indice = 0;
            }
        }

        // MoveTowards caps each step at velocidadMovimiento * deltaTime, so speed stays the same
        // whatever the frame rate.
        transform.position = Vector2.MoveTowards(transform.position, puntosDestino[indice].transform.position, velocidadMovimiento*Time.deltaTime);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            // As a child, the player's transform inherits the platform's movement.
            collision.transform.SetParent(transform);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            // Detaching to the scene root ends the ride when contact ends.
            collision.transform.SetParent(null);
        }
    }
}
