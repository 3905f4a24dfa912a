/*
 * Makes a platform crumble once the player touches it: contact starts a sprite blink and schedules
 * the platform's removal shortly after.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class DestruccionPlataforma : MonoBehaviour
{
    private SpriteRenderer render;

    // Start is called before the first frame update
    void Start()
    {
        render = GetComponentInChildren<SpriteRenderer>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Toggles the sprite at once and then every 0.1 s; at 0.6 s the object is destroyed,
            // which also ends the blinking.
            InvokeRepeating("Parpadear", 0, 0.1f);
            Invoke("Destruccion", 0.6f);
        }
    }
    void Parpadear()
    {
        render.enabled = !render.enabled;
    }
    public void Destruccion()
    {
        Destroy(gameObject);
    }
}
