/*
 * Drives a 2D NavMeshAgent enemy that loops through patrol points until the detection trigger sets
 * persecucion, then heads for the player. When vivo is cleared by the health script, it stops.
 * Each frame it pins z to 0 and mirrors the sprite by horizontal velocity.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemigoIA : MonoBehaviour
{
    public bool vivo = true;
    private GameObject jugador;
    private NavMeshAgent agente;
    public Transform[] puntosDestino;
    private int indice;
    public bool persecucion = false;

    // Start is called before the first frame update
    void Start()
    {
        jugador = GameObject.FindGameObjectWithTag("Player");
        agente = GetComponent<NavMeshAgent>();
        // puntosDestino needs at least one entry, or this index fails.
        agente.SetDestination(puntosDestino[0].position);
        // The agent's automatic rotation and up-axis alignment are turned off so the 2D sprite is
        // not tilted onto the navmesh plane.
        agente.updateRotation = false;
        agente.updateUpAxis = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 tr;
        tr = transform.position;
        tr.z = 0;
        transform.position = tr;
        if (vivo)
        {
            if (!persecucion)
            {
                if (agente.remainingDistance < 0.5f)
                {
                    // Advances once the agent is within 0.5 units; with three points, indice goes
                    // 2 to 3, and the check below wraps it to 0.
                    indice++;
                }
                if (indice >= puntosDestino.Length)
                {
                    indice = 0;
                }
                agente.SetDestination(puntosDestino[indice].position);
            }
            else
            {
                // remainingDistance here still refers to the path set on the previous frame, so
                // the enemy brakes when that path is at most 5 units long.
                if(agente.remainingDistance <= 5)
                {
                    agente.velocity = Vector2.zero;
                }
                agente.SetDestination(jugador.transform.position);
            }
        }
        else
        {
            agente.speed = 0f;
            agente.velocity = Vector2.zero;
        }
        // Voltear al enemigo según la dirección de su movimiento
        if (agente.velocity.x > 0.01f)
        {
            transform.localScale = new Vector3(1f, 1f, 1f); 
        }
        else if (agente.velocity.x < -0.01f)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    public void destrucion()
    {
        // The 0.5 s delay leaves the object in the scene briefly after death.
        Destroy(gameObject,0.5f);
    }
}
