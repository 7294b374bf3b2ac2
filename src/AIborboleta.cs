/*
 * Drives a butterfly Animator that plays while the player stays in this trigger and numero is 1,
 * and stops three seconds after they leave. The Animator, collider and numero are static, so
 * abrirPortão, elevador and TelaTexto can read or restart them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIborboleta : MonoBehaviour {
    public Transform body;
    public float speed;
    public static Animator anim;
    public AnimationClip text0;
    public static float numero;
    public static SphereCollider colisor;

    // Use this for initialization
    void Start() {
        anim = GetComponent<Animator>();
        anim.enabled = false;
        colisor = GetComponent<SphereCollider>();
        numero = 1;
    }

    // Update is called once per frame
    void Update() {
    }

    void OnTriggerStay(Collider other) {
        if (other.tag == "Player" && numero == 1) {
            anim.enabled = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.tag == "Player") {
            StartCoroutine("Tempo");
        }
    }

    IEnumerator Tempo() {
        yield return new WaitForSeconds(3f); // tempo que demora a mudar
        anim.enabled = false;
    }

    /// <summary>
    /// Setting numero to 0 stops OnTriggerStay from restarting the animation, and the trigger stays
    /// off until another script re-enables it.
    /// </summary>
    void ParaAnimacao() {
        numero = 0;
        anim.enabled = false;
        colisor.enabled = false;
    }
}
