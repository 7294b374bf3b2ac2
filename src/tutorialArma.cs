using UnityEngine;

/// <summary>
/// Does nothing; every method body is empty.
/// </summary>
public class tutorialArma : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
