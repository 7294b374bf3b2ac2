using UnityEngine;

public class MainMenuButtonScript : MonoBehaviour {
    private AudioSource snd;
    [SerializeField]
    private AudioClip[] audios;
    void Start () {
        snd = GetComponent<AudioSource>();
	}
	
	void Update () {
	
	}

    public void TocaSom()
    {
        
        // Picks only indexes 0 to 2, so audios needs at least three clips; extra clips are never
        // played.
        int n = Random.Range(0, 3); //usar -1 pode resultar em bugs em alguns casos
        snd.PlayOneShot(audios[n]);
    }

}
