/*
 * An elevator trigger that places the item recorded in Item.item. While that value is 1 or 2, a
 * prompt is shown. Pressing E plays sounds, sets abrirElevador.numPorta and the Animator's
 * Elevador value to the item number, restarts the butterfly with texto 3, and resets Item.item to
 * 0. OnTriggerExit hides the prompt while an item is held.
 */
using UnityEngine;

public class elevador : MonoBehaviour {
    Animator anim;
    public GameObject textoE;
    AudioSource snd;
    public GameObject fab, terreno;
    public AudioClip item_place;

    void Start() {
        snd = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    void Update() {
    }

    void OnTriggerStay(Collider col) {
        if (Item.item == 1) {
            // The prompt appears for any collider in the trigger, not only the player; the key
            // press below also requires the Player tag.
            textoE.SetActive(true);

            if (col.gameObject.tag == "Player" &&
                Input.GetKeyDown(KeyCode.E)) //se colidir com o elevador e pressionar a tecla 'E'
            {
                snd.Play();

                // Only the first item removes terreno; the second branch keeps it.
                Destroy(terreno);


                Vector3 tPosition = col.gameObject.transform.position;

                // Spawns fab at the player's position so the placement clip plays from there.
                GameObject object3 = Instantiate(fab);
                AudioSource audio2 = object3.GetComponent<AudioSource>();
                object3.transform.position = tPosition;
                audio2.clip = item_place;
                audio2.Play();

                abrirElevador.numPorta = 1;
                anim.SetInteger("Elevador", 1);

                AIborboleta.numero = 1; // o numero 1 serve p a borboleta mudar o modo de conversa (animaçao )
                AIborboleta.anim.SetInteger("texto", 3);
                AIborboleta.anim.enabled = true;

                textoE.SetActive(false);
                // Resetting to 0 also skips the item 2 check below, and the prompt stays hidden
                // until another item is picked up.
                Item.item = 0;
            }
        }

        if (Item.item == 2) {
            textoE.SetActive(true);

            if (col.gameObject.tag == "Player" &&
                Input.GetKeyDown(KeyCode.E)) //se colidir com o elevador e pressionar a tecla 'E'
            {
                snd.Play();


                Vector3 tPosition = col.gameObject.transform.position;

                GameObject object3 = Instantiate(fab);
                AudioSource audio2 = object3.GetComponent<AudioSource>();
                object3.transform.position = tPosition;
                audio2.clip = item_place;
                audio2.Play();

                abrirElevador.numPorta = 2;
                anim.SetInteger("Elevador", 2);


                AIborboleta.numero = 1; // o numero 1 serve p a borboleta mudar o modo de conversa (animaçao )
                AIborboleta.anim.SetInteger("texto", 3);
                AIborboleta.anim.enabled = true;

                Item.item = 0;
                textoE.SetActive(false);
            }
        }
    }


    void OnTriggerExit(Collider col) {
        if (Item.item == 1) {
            textoE.SetActive(false);
        }

        if (Item.item == 2) {
            textoE.SetActive(false);
        }
    }
}
