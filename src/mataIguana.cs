using UnityEngine;

public class mataIguana : MonoBehaviour
{
    public Animator anim;
    public GameObject texto;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hit)
    {
        // The collider name picks the action: "cubeFinal" kills, "Player" shows the text.
        if (hit.gameObject.name == "cubeFinal")
        {
            anim.SetBool("dead", true);
        }
        else if (hit.gameObject.name == "Player" && texto)
        {
            texto.SetActive(true);
            // The text is destroyed after 8 seconds; once it is gone the Player branch does nothing.
            Destroy(texto, 8);
        }
    }
}
