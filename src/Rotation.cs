/*
 * Spins the object on all three axes until the lever fires. It then retags the object as a Cube
 * for the rope tool, lets physics move it, and removes itself.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float vel;
    private Rigidbody body;

    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void Update()
    {
        this.transform.Rotate(new Vector3(vel * Time.deltaTime, vel * Time.deltaTime, vel * Time.deltaTime));
        if(Alavanca.ativouAlavanca == true){
            AIborboleta.numero = 1;
            this.gameObject.tag = "Cube";
            body.isKinematic = false;
            Destroy(GetComponent("Rotation"));
        }
    }
}
