using UnityEngine;

public class Hue : MonoBehaviour
{
    private CanvasRenderer background;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a CanvasRenderer on the same object, or the field stays null.
        background = GetComponent<CanvasRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
