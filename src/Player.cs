/*
 * Moves a Rigidbody with WASD: each held key adds an impulse along the object's local axes, scaled
 * by speed and frame time. With speed 50 and a 0.02 s frame, each key adds an impulse of 1 per
 * frame.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    private Rigidbody body;
    public float speed = 50f;

    void Start() {
        body = GetComponent<Rigidbody>();
    }

    void Update() {
        print(body.velocity);

        if (Input.GetKey(KeyCode.W)) {
            body.AddForce(transform.forward * speed * Time.deltaTime, ForceMode.Impulse); //frente
        }

        if (Input.GetKey(KeyCode.S)) {
            body.AddForce(-transform.forward * speed * Time.deltaTime, ForceMode.Impulse); //tras
        }

        if (Input.GetKey(KeyCode.D)) {
            body.AddForce(transform.right * speed * Time.deltaTime, ForceMode.Impulse); //direita
        }

        if (Input.GetKey(KeyCode.A)) {
            body.AddForce(-transform.right * speed * Time.deltaTime, ForceMode.Impulse); //esquerda
        }
    }
}
