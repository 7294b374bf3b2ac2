using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Respawns the player through the shared GameControler once they fall below y = -100.
/// </summary>
public class KillPlayer : MonoBehaviour {
    /// <summary>
    /// Static so other scripts, NovoControl for one, can call RespawnPlayer without their own
    /// lookup.
    /// </summary>
    public static GameControler game;
    public GameObject player;

    void Start() {
        game = FindObjectOfType<GameControler>();
    }

    void Update() {
        // Once per death: while GameControler.die is set the respawn is already on its way.
        if (player.transform.position.y < -100 && !GameControler.die) { //fall
            game.RespawnPlayer();
        }
    }

    void OnTriggerEnter(Collider col) {
    }
}
