/*
 * Measures how far the player falls and acts on landing. A fall over alturaMaxima respawns the
 * player through GameControler, and one over alturaParaAterrizar plays the landing sound. Distance
 * grows only while the height drops with downward controller velocity. It is cleared after a
 * landing of at least distanciaMaximaQueda, and also while GameControler.die is set.
 */
using UnityEngine;

public class Queda : MonoBehaviour {
    public GameControler game; //associar
    private CharacterController cc;
    public Transform player;
    private float ultimaPosiY, distanciaQueda, dano;
    private float distanciaMaximaQueda = 1;
    private float danoPorMetro = 5;
    public float alturaMaxima = 150;
    public float alturaParaAterrizar = 35;
    FootStepsSND attSND;

    void Start() {
        cc = GetComponent<CharacterController>(); //associar
        game = FindObjectOfType(typeof(GameControler)) as GameControler;
        attSND = GetComponent<FootStepsSND>();
    }

    void Update() {
        if (ultimaPosiY > player.transform.position.y) {
            if (cc.velocity.y < 0) {
                distanciaQueda += ultimaPosiY - player.transform.position.y;
            }
        }

        ultimaPosiY = player.transform.position.y;
        // A dead player's fall does not count: the respawn puts them back on the ground.
        if (GameControler.die) {
            distanciaQueda = 0;
        }

        if (distanciaQueda >= distanciaMaximaQueda && cc.isGrounded) {
            //colidiu com chão com algum dano
            if (distanciaQueda > alturaMaxima) {
                game.RespawnPlayer();
            }
            else if (distanciaQueda > alturaParaAterrizar) {
                attSND.AterrizaSND();
            }

            zerarVariaveis();
        }
    }

    void zerarVariaveis() {
        distanciaQueda = 0;
        // The next frame then compares height against 0, so a player at y = -20 who is moving down
        // adds 20 at once.
        ultimaPosiY = 0;
    }

    void OnCollisionEnter(Collision col) {
    }
}
