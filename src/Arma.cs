using UnityEngine;

public class Arma : MonoBehaviour
{
    [SerializeField]
    private float tiempoEspera = 1f;
    private bool puedoDisparar = true;
    public GameObject proyectil;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1")&& puedoDisparar)
        {
            Instantiate(proyectil, transform.position, transform.rotation);
            puedoDisparar = false;
            // Shooting stays blocked until the method disparar runs, tiempoEspera seconds later;
            // Invoke finds it by name, so renaming it breaks the cooldown.
            Invoke("disparar", tiempoEspera);
        }
        

    }

    public void disparar()
    {
        puedoDisparar = true;
    }
}
