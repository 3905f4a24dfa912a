using UnityEngine;

public class Moneda : MonoBehaviour
{
    [SerializeField]
    private static int contadorMonedas;
    private CircleCollider2D cc;

    // Start is called before the first frame update
    void Start()
    {
       cc = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            contadorMonedas++;
            // Turning the collider off stops a second pickup during the 0.5 s before destruction.
            cc.enabled = false;           
            Destroy(gameObject,0.5f);
        }


    }
}
