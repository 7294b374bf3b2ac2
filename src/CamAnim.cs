/*
 * Sets the camera animator's ground and run bools each frame from the player's CharacterController
 * and the keys, and mirrors run onto the hand animator.
 */
using UnityEngine;

public class CamAnim : MonoBehaviour
{

    private Vector2 mouseLook;
    private Vector2 smoothV;
    public float sensitivity = 5.0f;
    public float smoothing = 2.0f;
    public static Animator camAnim;
    // Start is called before the first frame update
    void Start()
    {
        camAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {    
        if(NovoControl.controller.isGrounded == false){
            camAnim.SetBool("ground", false);
        }else{
            camAnim.SetBool("ground", true);
        }
        if(GameControler.pause == false){
            // Running needs Left Shift with W or S while grounded; A or D alone never counts.
            // While paused this block is skipped, so run keeps its last value.
            if((Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.LeftShift) && NovoControl.controller.isGrounded == true) || (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.LeftShift) && NovoControl.controller.isGrounded == true)){
                camAnim.SetBool("run", true);
                Animacao.handAnim.SetBool("run", true);        
            }else{        
                camAnim.SetBool("run", false);
                Animacao.handAnim.SetBool("run", false);
            }
        }
                
    }
}
