using UnityEngine;

/// <summary>
/// Only caches the particle system of a target; it has no behaviour yet.
/// </summary>
public class AlvoTiro : MonoBehaviour {
    private ParticleSystem alvo;

    // Use this for initialization
    void Start() {
        alvo = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update() {
    }
}
