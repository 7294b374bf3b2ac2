/*
 * Maps keys to IguanaCharacter actions each frame and sends the movement axes to its Move method
 * each physics step.
 */
using UnityEngine;

public class IguanaUserController : MonoBehaviour
{
    private IguanaCharacter iguanaCharacter;

    void Start()
    {
        iguanaCharacter = GetComponent<IguanaCharacter>();
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            iguanaCharacter.Attack();
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            iguanaCharacter.Hit();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            iguanaCharacter.Eat();
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            iguanaCharacter.Death();
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            iguanaCharacter.Rebirth();
        }
    }

    private void FixedUpdate()
    {
        // Read the user input (W A S D ARROWS SPACE ...)
        var z = Input.GetAxis("Horizontal");
        // The vertical axis is passed as Move's first argument x, and the horizontal axis as the
        // second argument z.
        var x = Input.GetAxis("Vertical");

        iguanaCharacter.Move(x, z);
    }
}
