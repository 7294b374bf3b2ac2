/*
 * Reacts to this object's collisions with the player. A body falling onto it while the player is
 * grounded, or any Wall or AnotherWall touch, triggers a respawn. Hitting a cube in the air zeroes
 * vertical movement.
 */
using UnityEngine;

public class Esmagado : MonoBehaviour
{
    private Vector3 velMax;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        velMax = new Vector3(1f,1f,1f);
    }
    private void OnCollisionEnter(Collision col){
        print(col.collider.name);
        if(NovoControl.controller.isGrounded){
            // Crushing needs the other body moving down faster than 1 unit per second, so a
            // resting cube does not kill.
            if(col.rigidbody != null && col.rigidbody.velocity.y < -1.00f){
                KillPlayer.game.RespawnPlayer();

            }
        }
        
        if((col.gameObject.tag == "Cube" && !NovoControl.controller.isGrounded) || (col.gameObject.tag == "AnotherCube" && !NovoControl.controller.isGrounded)){
            NovoControl.direction.y = 0;
        }
        if(col.gameObject.tag == "Wall" || col.gameObject.tag == "AnotherWall"){
            KillPlayer.game.RespawnPlayer();
            print("encostou");
        }
    }
}
