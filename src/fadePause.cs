using UnityEngine;

public class fadePause : MonoBehaviour {
    private CanvasRenderer telaPreta;
    
    // Use this for initialization
	void Start () {
        telaPreta = GetComponent<CanvasRenderer>();
        
    }
	
	// Update is called once per frame
	void Update () {
        
        // Checked every frame: half-black overlay while paused, clear otherwise.
        if (GameControler.pause){
            telaPreta.SetAlpha(0.5f);
        }
        else
        {
            telaPreta.SetAlpha(0f);
        }
    }
}
