/*
 * Opens gates through static values: when wall, which puzzleWall counts up, reaches 3, portaoLuz2
 * restarts the butterfly and is destroyed; when wallB is set, portao1 is destroyed.
 */
using UnityEngine;

public class abrirPortão : MonoBehaviour {
    public static float wall = 0;
    public static bool wallB;

    void Update() {
        if (wall == 3 && gameObject.name == "portaoLuz2") {
            AIborboleta.numero = 1;
            AIborboleta.anim.SetInteger("texto", 5);
            AIborboleta.colisor.enabled = true;
            AIborboleta.anim.enabled = true;
            Destroy(gameObject);
        }

        if (gameObject.name == "portao1" && wallB) {
            Destroy(gameObject);
        }
    }
}
