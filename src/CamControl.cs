/*
 * Mouse-look: horizontal mouse movement turns this object, vertical movement tilts the child
 * camera, and both stop while the game is paused.
 */
using UnityEngine;

public class CamControl : MonoBehaviour
{
    public float mouseSensivity = 20f;
    public GameObject cam;

    private float rotationX = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void rotateView() {
        transform.Rotate(Vector3.up * Input.GetAxis("Mouse X") * mouseSensivity);
        rotationX += Input.GetAxis("Mouse Y") * mouseSensivity;

        // Pitch is clamped to ±80 degrees, so 75 plus a step of 10 stays at 80. It is negated when
        // applied so that moving the mouse up looks up.
        rotationX = Mathf.Clamp(rotationX, -80f, 80f);
        cam.transform.localEulerAngles = new Vector3(-rotationX, 
        cam.transform.localEulerAngles.y, cam.transform.localEulerAngles.z);
    }
    // Update is called once per frame
    void Update()
    {
        if(GameControler.pause == false){
            rotateView();
        }
        if(Input.GetKeyDown(KeyCode.F)){
            
        }
    }
}
