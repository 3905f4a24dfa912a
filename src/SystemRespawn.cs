/*
 * Teleports the assigned player object to the assigned respawn point; VidaJugador calls this when
 * the player touches a Respawn trigger.
 */
using UnityEngine;

public class SystemRespawn : MonoBehaviour
{
    public Transform posRespawn;
    public GameObject player;
    public void Respawn()
    {
        player.transform.position = posRespawn.position;
    }
}
