using UnityEngine;

/// <summary>
/// Lights up when the matching yellow box hits it and adds one to the gate counter, only once per
/// box.
/// </summary>
public class puzzleWall : MonoBehaviour {
    public GameObject luz;
    public GameObject particula;
    public GameObject boxAmarelo;
    public bool cooldown;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void OnCollisionEnter(Collision col) {
        // Matching is by name, so any object sharing the box's name also counts.
        if (col.gameObject.name == boxAmarelo.name) {
            if (col.gameObject.tag != "false") //se a box nao tiver com tag false(ativada uma vez), aumenta +1 
            {
                abrirPortão.wall++;
            }

            // The tag "false" marks the box as used, so a second hit adds nothing to the counter.
            col.gameObject.tag = "false"; //tag da box


            luz.SetActive(true);
            particula.SetActive(true);
            tag = "false"; //tag da parede
        }
    }
}
