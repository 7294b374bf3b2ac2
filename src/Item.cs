/*
 * A spinning pickup that reacts to the player touching it. It plays the pickup clip on a spawned
 * snd object at the player's position, turns on a light and stores its number in the static
 * Item.item, which elevador reads. The object's name, item1 or item2, picks the branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour {
    public AudioClip item_pickup;
    public static float item = 0;
    public GameObject snd, luz1, luz2;

    void Update() {
        transform.Rotate(Vector3.up); //rotacionar
    }


    void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "Player") { //aceder ao evento trigger
            if (gameObject.name == "item1") {
                Vector3 tPosition = col.gameObject.transform.position;

                GameObject object3 = Instantiate(snd);
                AudioSource audio2 = object3.GetComponent<AudioSource>();
                object3.transform.position = tPosition;
                audio2.clip = item_pickup;
                audio2.Play();

                luz1.SetActive(true);
                // elevador checks this value to place the item and then resets it to 0.
                item = 1;
                Destroy(gameObject);
                print(item);
            }

            if (gameObject.name == "item2") {
                Vector3 tPosition = col.gameObject.transform.position;

                GameObject object3 = Instantiate(snd);
                AudioSource audio2 = object3.GetComponent<AudioSource>();
                object3.transform.position = tPosition;
                audio2.clip = item_pickup;
                audio2.Play();

                luz2.SetActive(true);
                // abrirPortão reads this flag, and the object named portao1 destroys itself on its
                // next Update.
                abrirPortão.wallB = true;
                item = 2;
                Destroy(gameObject);
                print(item);
            }
        }
    }
}
