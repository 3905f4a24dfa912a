using UnityEngine;

public class MoverJugador : MonoBehaviour
{
    [SerializeField]
    private float velocidadMovimiento = 1.0f;
    [SerializeField]
    private float fuerzaSalto = 1.0f;

    private float movX;
    [SerializeField]
    private int totalSaltos = 2;
    private bool quiereSaltar;
    private bool saltoPresionado;
    /// <summary>
    /// Static multipliers let power-ups and traps change movement without a reference to the
    /// player.
    /// </summary>
    public static float multiplicadorVelocidad = 1.0f;
    public static float multiplicadorFuerzaSalto = 1.0f;

    private int direccionX = 1;

    private Rigidbody2D rb;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Aquí mira si te mueves para aplicar la animación
        movX = Input.GetAxis("Horizontal");
        // Only exactly 0 counts as idle, because the smoothed axis has to fall all the way back.
        if(movX != 0)
        {
            animator.SetBool("Caminando", true); 
        }
        else
        {
            animator.SetBool("Caminando", false);
        }


        // Aquí se le añade una capa extra de salta para cuando salte después de la caída libre por un agujero
        if (Input.GetKeyDown(KeyCode.Space) && !saltoPresionado && totalSaltos > 0)
        {
            quiereSaltar = true;
        }

        saltoPresionado = Input.GetKey(KeyCode.Space);

        // Esto hace que el personaje se voltee
        if (movX < 0)
        {
            direccionX = -1; //direccion se cambia
        } 
        else if (movX > 0)
        {
            direccionX = 1; //direccion se cambia
        }

        // Halfway toward the facing each frame, so turning takes a few frames; Flecha reads only
        // the sign of this scale.
        float scale = Mathf.Lerp(transform.localScale.x, direccionX, 0.5f);
        transform.localScale = new Vector3(scale, 1f, 1f);


        // Comprueba que has pulsado el botón de salto y que todavía no has tocado el suelo
        if (Input.GetKeyDown(KeyCode.Space) && totalSaltos > 0)
        {
            quiereSaltar = true;
        }
    }


    // FixedUpdate se utiliza para el movimiento horizontal en gran parte
    private void FixedUpdate()
    {
        // MOVIMIENTO HORIZONTAL
        
        rb.velocity = new Vector2(movX * velocidadMovimiento * multiplicadorVelocidad*Time.fixedDeltaTime,rb.velocity.y);

        // Efecto del cambio de estado de la animación
        animator.SetBool("Saltando", quiereSaltar);

        // SALTO
        if (quiereSaltar && totalSaltos > 0)
        {
            // Vertical velocity is cleared so the second jump is as high as the first, even while
            // falling.
            rb.velocity = new Vector2(rb.velocity.x, 0);

            // The impulse is also scaled by fixedDeltaTime, so fuerzaSalto has to be tuned the
            // same way.
            rb.AddForce(Vector2.up * fuerzaSalto * multiplicadorFuerzaSalto * Time.fixedDeltaTime, ForceMode2D.Impulse);

            totalSaltos -= 1;
        }
        // The request is cleared on every physics step, so input that cannot be used is not kept.
        quiereSaltar = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        //COMPROBACIÓN DEL SALTO
        if (collision.transform.CompareTag("Suelo") || collision.transform.CompareTag("Plataforma"))
        {
            // Any contact with ground or platform tags, walls included, gives back both jumps.
            totalSaltos = 2;
        }
    }
}
