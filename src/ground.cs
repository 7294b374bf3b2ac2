/*
 * When the player first enters this trigger, it sets up the shared static AIborboleta state and
 * animator, then removes this script and its box collider so the setup fires once.
 */
using UnityEngine;

public class ground : MonoBehaviour {

    private BoxCollider box;

	// Use this for initialization
	void Start () {
        box = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            AIborboleta.numero = 1;
            AIborboleta.anim.SetInteger("texto", 4);
            Destroy(gameObject.GetComponent("ground"));
            AIborboleta.colisor.enabled = true;
            AIborboleta.anim.enabled = true;
            Destroy(box);
        }
    }
}
