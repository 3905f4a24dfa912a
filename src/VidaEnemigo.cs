/*
 * Tracks an enemy's hit points, losing one per arrow trigger. On reaching zero it marks EnemigoIA
 * dead, spawns loot beside it and schedules the enemy's removal.
 */
using UnityEngine;

public class VidaEnemigo : MonoBehaviour
{
    private int vida = 2;
    private bool vivo = true;
    private EnemigoIA enemigo;
    public GameObject[] objetosSoltados;
    // Start is called before the first frame update
    void Start()
    {
        enemigo = GetComponentInParent<EnemigoIA>();
      
    }

    // Update is called once per frame
    void Update()
    {
       
        Debug.Log("Enemigo vida: " + vida);
        if(vivo && vida <= 0)
        {
            enemigo.vivo = false;
            // The local flag makes the death branch run only once, even though Update keeps seeing
            // vida <= 0 during the 0.5 s destroy delay.
            vivo = false;


            // Random.Range with ints returns 0 to 99, so the first drop always spawns and the
            // second spawns for 50 of the 100 values; objetosSoltados needs at least two entries.
            int probObjetoSoltado = Random.Range(0,100);
            if(probObjetoSoltado>=0)
            {
                Instantiate(objetosSoltados[0], transform.position+new Vector3(2f,0,0), transform.rotation);
                if (probObjetoSoltado >= 50)
                {
                    Instantiate(objetosSoltados[1], transform.position + new Vector3(-2f, 0, 0), transform.rotation);
                }
                

            }
        
            enemigo.destrucion();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Flecha"))
        {
            vida--;

            // The arrow is removed on hit so it cannot strike again.
            Destroy(collision.gameObject);
        }
    }
}
