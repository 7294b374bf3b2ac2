/*
 * When RespawnPlayer is called, moves the NovoControl object found at Start to currentCheckpoint's
 * position.
 */
using UnityEngine;

public class LevelManagner : MonoBehaviour {
    public GameObject currentCheckpoint;
    private NovoControl player;

    void Start() {
        player = FindObjectOfType<NovoControl>();
    }

    void Update() {
    }

    public void RespawnPlayer() {
        print("Checkpoint");
        player.transform.position = currentCheckpoint.transform.position;
    }
}
