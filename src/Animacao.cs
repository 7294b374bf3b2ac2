using UnityEngine;

public class Animacao : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts drive the hand. It holds the animator of the last instance started.
    /// </summary>
    public static Animator handAnim;

    // Start is called before the first frame update
    void Start()
    {
        handAnim = GetComponent<Animator>();
        handAnim.SetBool("idle", true);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
