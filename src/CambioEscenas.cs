/*
 * Loads scenes through SceneManager: either a fixed main-menu scene or any scene whose name is
 * passed in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioEscenas : MonoBehaviour
{
    private void cambiarMenuPrincipal()
    {
        SceneManager.LoadScene("MenúPrincipal");
    }
    public void cambiarEscena(string nombreEscena)
    {
        SceneManager.LoadScene(nombreEscena);
    }

}
