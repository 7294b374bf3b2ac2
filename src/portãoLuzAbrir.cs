using UnityEngine;

/// <summary>
/// Removes its object on the first frame after desativa is set.
/// </summary>
public class portãoLuzAbrir : MonoBehaviour {

	// Use this for initialization
	public bool desativa;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (desativa)
		{
			Destroy(gameObject);
		}
		}
	}
