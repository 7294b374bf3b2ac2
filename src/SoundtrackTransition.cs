/*
 * Switches the background music when the player enters this trigger. An object named "1" simply
 * starts pSource, while one named "2" fades pSource out, swaps in track2, and fades it back in.
 * Update runs that fade as a small state machine driven by inTransition, subindo and
 * transitionVol, and inactive ends it.
 */
using UnityEngine;

public class SoundtrackTransition : MonoBehaviour {
    [SerializeField]
    private CharacterController cc;
    public AudioSource pSource;
    public AudioClip track1, track2;
    private bool inTransition, activated, inactive;
    /// <summary>
    /// Volume captured at Start; each fade step scales it by transitionVol, so 0.8 with
    /// transitionVol 0.5 plays at 0.4.
    /// </summary>
    private float originalVol;
    private float transitionVol = 1f;
    private bool subindo;
    private void Start()
    {
        originalVol = pSource.volume;
    }
    void Update () {

        if (!inactive)
        {
            if (inTransition && transitionVol > 0f && !subindo)
            {
                // Falls from 1 to 0 in about five seconds.
                transitionVol -= Time.deltaTime / 5f;
                pSource.volume = originalVol * transitionVol;
            }
            else if (inTransition && transitionVol <= 0f && !subindo)
            {
                transitionVol = 0f;
                pSource.volume = 0f;
                pSource.Stop();
                if (gameObject.name == "2")
                {
                    pSource.clip = track2;
                }
                    pSource.Play();
                    subindo = true;
            }
            else if (inTransition && subindo && transitionVol < 1f)
            {
                // Rises back to 1 in about three seconds.
                transitionVol += Time.deltaTime / 3f;
                pSource.volume = originalVol * transitionVol;
            }
            else if (inTransition && subindo && transitionVol >= 1f)
            {
                transitionVol = 1f;
                pSource.volume = originalVol;
                // Halts all further Update work, so the fade runs only once.
                inactive = true;
            }
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !activated)
        {
            ChangeTrack();
            // Set on first player entry so re-entering never restarts the track.
            activated = true;
        }
    }
    private void ChangeTrack()
    {
        if (gameObject.name == "1")
        {            
            pSource.Play();
        }
        else if (gameObject.name == "2")
        {
           inTransition = true;
        }
    }
}
