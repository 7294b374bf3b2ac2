using UnityEngine;

/// <summary>
/// Adds 3 units per second of downward speed every frame, and it never resets, so the fall keeps
/// speeding up.
/// </summary>
public class Zuera : MonoBehaviour {

	private CharacterController cc;
	private Vector3 Direction;
	// Use this for initialization
	void Start () {
		cc = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () {
		Direction.y -= 3.0f;
		cc.Move(Direction * Time.deltaTime);
		}
	}
