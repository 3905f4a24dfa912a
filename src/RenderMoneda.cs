using UnityEngine;

public class RenderMoneda : MonoBehaviour
{
    [SerializeField]
    private float tamañoEscalaMinima;
    [SerializeField]
    private float tamañoEscalaMaxima;
    private Vector2 escala;
    bool reduciendo; //Comprobar si se esta reduciendo o incrementando

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The direction only flips at the limits, so the scale moves between min and max back and
        // forth.
        if(transform.localScale.y <= tamañoEscalaMinima)
        {
            reduciendo = false;
        }
        else if(transform.localScale.y>=tamañoEscalaMaxima)
        {
            reduciendo = true;
        }

        if(reduciendo)
        {
            // Both x and y scale the same way, so the coin pulses evenly.
            escala = new Vector2(tamañoEscalaMinima,tamañoEscalaMinima);
        }
        else
        {
            escala = new Vector2(tamañoEscalaMaxima, tamañoEscalaMaxima);
        }

        // At 0.5 units per second, scaling from 0.8 to 1.2 takes 0.8 s each way.
        transform.localScale = Vector2.MoveTowards(transform.localScale, escala, Time.deltaTime*0.5f);
       
    }
}
