/*
 * Pulls a grabbed object with a SpringJoint while ArmaRaycast.armaAtivada is set, stiffening the
 * spring over time and steering its anchor from the static rope. When ArmaRaycast.cancelarArma is
 * set, it restores gravity, retags the object, and removes both itself and its joint. joint is
 * static, so each instance's Start replaces it, and MoveCube2 reaches the spring through it.
 */
using UnityEngine;

public class MoveCube : MonoBehaviour {
    public static Vector3 rope;
    public static SpringJoint joint;
    private Rigidbody body;

    void Start() {
        joint = GetComponent<SpringJoint>();
        body = GetComponent<Rigidbody>();

        if (gameObject.tag == "AnotherWall")
        {
            body.isKinematic = true;
        }
        // The spring starts slack, and Update ramps it up only while the weapon is active.
        joint.spring = 0;
        joint.tolerance = 0;
        joint.enableCollision = true;
        joint.autoConfigureConnectedAnchor = false;
    }


    // Update is called once per frame
    void Update() {
        if (ArmaRaycast.armaAtivada && joint.spring < 150) {
            // The spring rises by 15 per second, so going from 0 to 150 takes about 10 seconds.
            // The check happens before the addition, so it can end slightly above 150.
            joint.spring += 15 * Time.deltaTime;
        }

        if (joint) {
            joint.anchor = rope;
        }

        if (ArmaRaycast.armaAtivada) {
            if (gameObject.tag == "AnotherCube") {
                body.useGravity = false;
                body.transform.Translate(0.0001f, 0, 0);
            }
            else if (GameObject.FindGameObjectWithTag("AnotherCube")) {
                transform.Translate(0.0001f, 0, 0);
            }
        }

        if ((ArmaRaycast.cancelarArma && body.gameObject.tag == "AnotherCube") ||
            (ArmaRaycast.cancelarArma && body.gameObject.tag == "Cube") ||
            (ArmaRaycast.cancelarArma && body.gameObject.tag == "false")) {
            body.useGravity = true;
            ArmaRaycast.armaAtivada = false;

            if (body.gameObject.tag != "false") {
                // Objects tagged false keep that tag, which puzzleWall and puzzleWallFinal use to
                // count each box only once.
                body.gameObject.tag = "Cube";
            }

            // Removing the script and its own joint ends control; the object falls freely from
            // then on.
            Destroy(gameObject.GetComponent("MoveCube")); //destruir script
            Destroy(GetComponent<SpringJoint>());
        }

        else if (ArmaRaycast.cancelarArma && body.gameObject.tag == "AnotherWall") {
            body.gameObject.tag = "Wall";

            Destroy(gameObject.GetComponent("MoveCube"));
            Destroy(GetComponent<SpringJoint>());
            Destroy(body);
        }
    }

    void OnCollisionEnter(Collision col) {
        if (ArmaRaycast.armaAtivada) {
            if ((col.gameObject.tag == "AnotherWall" && gameObject.tag == "AnotherCube") ||
                (col.gameObject.tag == "AnotherCube" && gameObject.tag == "AnotherCube")) {
                body.isKinematic = true;
                body.isKinematic = false;

                joint.spring = 150; // aumentar girar ainda mais rápido e nao passar a parede
            }
        }
    }
}
