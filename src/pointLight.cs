using UnityEngine;

public class pointLight : MonoBehaviour {
    private Light luz;
    public float vel;
    public float intensidadeMax = 2.5f;
    public float intensidadeMin = 1f;
	// Use this for initialization
	void Start () {
        luz = GetComponent<Light>();
        
    }
	
	// Update is called once per frame
	void Update () {
        luz.intensity += vel * 10 * Time.deltaTime;
        
        // Flips direction once intensity leaves the range while still heading out of it; it can
        // overshoot by one frame's step before turning back.
        if((luz.intensity > intensidadeMax && vel > 0) | (luz.intensity < intensidadeMin && vel < 0))
        {
            vel *= -1;
        }
    }
}
