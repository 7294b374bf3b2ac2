using UnityEngine;

public class logoRotation : MonoBehaviour
{
    public float velocity;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around Z at velocity times 50 degrees per second, so velocity 1 gives 50 degrees
        // per second.
        transform.Rotate(0, 0, velocity * 50 * Time.deltaTime);
    }
}
