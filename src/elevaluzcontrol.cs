using UnityEngine;

public class elevaluzcontrol : MonoBehaviour
{
    public GameObject mensagem;
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
    
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            // The trigger removes itself 10 seconds after the player enters.
            Destroy(gameObject, 10);
            if (name == "LuzEvador2" && mensagem)
            {
                print("lasfnal");
                // Only the object named "LuzEvador2" shows mensagem, and removes it after 5 seconds;
                // a later entry finds it gone.
                mensagem.SetActive(true);
                Destroy(mensagem, 5);
            }
        }
        
    }
    void OnDisable()
    {
        
    }
}
