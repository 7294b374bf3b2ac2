/*
 * Shows tutorial subtitle objects from text while the player stays in this trigger, after
 * AIborboleta.numero is 0 and before PedraPortao.terminou. The static tx picks the entry to show,
 * and its neighbours are hidden. Once PedraPortao.terminou is set, entry 3 is forced on, and a tx
 * of 4 hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaTexto : MonoBehaviour {
    public GameObject text1;

    public GameObject[] text;

    public static int tx;
    public float tx2;
    public static bool ativaTexto = true;
    public static bool tutorialOn;
    public float tempoLegenda;

    void Start() {
        tx = 0;
    }

    void Update() {
    }

    void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "Player" && AIborboleta.numero == 0 && !PedraPortao.terminou) {
            tutorialOn = true;
            // ativaTexto decides whether the current entry is shown or hidden.
            text[tx].SetActive(ativaTexto);

            if (tx > 0) {
                text[tx - 1].SetActive(false); //anteriores
                text[tx + 1].SetActive(false);
            }
            else if (tx == 0) {
                text[tx + 1].SetActive(false);
                text[tx + 2].SetActive(false);
                text[tx + 3].SetActive(false);
            }
        }

        if (PedraPortao.terminou && ativaTexto && tx < 4) {
            tx = 3;

            text[3].SetActive(true);
            text[2].SetActive(false);
        }

        if (tx == 4) {
            text[3].SetActive(false);
        }
    }
}
