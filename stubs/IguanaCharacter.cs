// Stand-in for the iguana asset's character script that IguanaUserController drives; not the
// asset itself. Each action sets the Animator parameter of that name on its own object.
using UnityEngine;

public class IguanaCharacter : MonoBehaviour {
    Animator iguanaAnimator;

    void Start() {
        iguanaAnimator = GetComponent<Animator>();
    }

    public void Attack() { iguanaAnimator.SetTrigger("Attack"); }
    public void Hit() { iguanaAnimator.SetTrigger("Hit"); }
    public void Eat() { iguanaAnimator.SetTrigger("Eat"); }
    public void Death() { iguanaAnimator.SetTrigger("Death"); }
    public void Rebirth() { iguanaAnimator.SetTrigger("Rebirth"); }

    public void Move(float forward, float turn) {
        iguanaAnimator.SetFloat("Forward", forward);
        iguanaAnimator.SetFloat("Turn", turn);
    }
}
