using UnityEngine;

/// <summary>
/// Like puzzleWall, but the first hit of the matching box reveals an item instead of adding to the
/// gate counter.
/// </summary>
public class puzzleWallFinal : MonoBehaviour {
    public GameObject luz;
    public GameObject particula;
    public GameObject boxAmarelo;
    public GameObject item;
    public bool cooldown;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void OnCollisionEnter(Collision col) {
        if (col.gameObject.name == boxAmarelo.name) {
            // Boxes already tagged "false", including those used on other puzzle walls, do not
            // reveal the item.
            if (col.gameObject.tag != "false") //se a box nao tiver com tag false(ativada uma vez), ativa o item
            {
                item.SetActive(true);
            }

            col.gameObject.tag = "false"; //tag da box


            luz.SetActive(true);
            particula.SetActive(true);
            tag = "false"; //tag da parede
        }
    }
}
