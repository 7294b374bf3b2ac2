/*
 * Holds a grabbed object without a joint: walls start kinematic and rigidbodies interpolate. On
 * ArmaRaycast.cancelarArma, cubes turn non-kinematic and are tagged Cube, while walls are retagged
 * Wall and lose their Rigidbody; then the script removes itself. A wall or cube hit while the
 * weapon is active sets the static MoveCube.joint spring to 100.
 */
using UnityEngine;

public class MoveCube2 : MonoBehaviour {
    public static Vector3 rope;
    private Rigidbody body;

    void Start() {
        body = GetComponent<Rigidbody>();

        if (gameObject.tag == "AnotherWall") {
            body.isKinematic = true;
        }

        body.interpolation = RigidbodyInterpolation.Interpolate;
    }


    // Update is called once per frame
    void Update() {
        if ((ArmaRaycast.cancelarArma && gameObject.tag == "AnotherCube") ||
            (ArmaRaycast.cancelarArma && gameObject.tag == "Cube")) {
            body.isKinematic = false;
            gameObject.tag = "Cube";
            Destroy(gameObject.GetComponent("MoveCube2")); //destruir script
        }

        else if (ArmaRaycast.cancelarArma && gameObject.tag == "AnotherWall") {
            gameObject.tag = "Wall";

            Destroy(gameObject.GetComponent("MoveCube2"));
            Destroy(body);
        }
    }

    void OnCollisionEnter(Collision col) {
        if (ArmaRaycast.armaAtivada) {
            if ((col.gameObject.tag == "AnotherWall" && gameObject.tag == "AnotherCube") ||
                (col.gameObject.tag == "AnotherCube" && gameObject.tag == "AnotherCube")) {
                body.isKinematic = true;
                body.isKinematic = false;

                MoveCube.joint.spring = 100; // aumentar girar ainda mais rápido e nao passar a parede
            }
        }
    }
}
