using UnityEngine;

public class elevaluzcontrol : MonoBehaviour
{
    public GameObject eeeee;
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
            if (name == "LuzEvador2" && eeeee)
            {
                print("lasfnal");
                // Only the object named "LuzEvador2" shows eeeee, and removes it after 5 seconds; a
                // later entry finds it gone.
                eeeee.SetActive(true);
                Destroy(eeeee, 5);
            }
        }
        
    }
    void OnDisable()
    {
        
    }
}
