using UnityEngine;

/// <summary>
/// Removes its object 4.5 seconds after it starts.
/// </summary>
public class ImpactScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		Destroy(gameObject, 4.5f);
	}

	// Update is called once per frame
	void Update()
	{

	}
}
