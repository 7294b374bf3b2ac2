using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public GameControler game;
    // Start is called before the first frame update
    void Start()
    {
       game = GameObject.FindObjectOfType<GameControler>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col){
        if(col.tag =="Player"){
            // The respawn point is the last checkpoint the Player entered, so walking back into an
            // older one moves it back.
            game.currentCheckpoint = this.gameObject;
        }
    }
}
