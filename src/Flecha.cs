using UnityEngine;

public class Flecha : MonoBehaviour
{
    [SerializeField]
    private float velocidadMovimiento;
    [SerializeField]
    private int vidaUso;
    private Vector2 direccion;
    // Start is called before the first frame update
    void Start()
    {
        // La línea de abajo comprueba si el jugador mira a la izquierda o a la derecha
        // y así indicarle a la bala a donde tiene que dirigirse
        float escalaX = GameObject.FindGameObjectWithTag("Player").transform.localScale.x >= 0 ? 1 : -1;
        // Only the sign of the player's scale counts, so any scale x of 0 or more fires to the
        // right.
        direccion = Vector2.right * escalaX;
        transform.localScale = new Vector3(escalaX, 1f, 1f);
        // Destroy takes seconds as a float, so the integer vidaUso is a lifetime in whole seconds.
        Destroy(gameObject,vidaUso); // Autodestrucción al cabo de vidaUso segundos
    }

    // Update is called once per frame
    void Update()
    {
        // Mover la bala a la dirección deseada
        transform.Translate(direccion * velocidadMovimiento * Time.deltaTime);
    }
}
