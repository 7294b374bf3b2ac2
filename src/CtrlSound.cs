/*
 * Passes three volume values to exposed AudioMixer parameters by name, unchanged, so callers must
 * supply them in the parameter's own units.
 */
using UnityEngine;
using UnityEngine.Audio; //audio mixer

public class CtrlSound : MonoBehaviour {
    public AudioMixer mixer;

    public void SetMusicLvl(float music) {
        mixer.SetFloat("musicVol", music);
    }

    public void SetMasterLvl(float master) {
        mixer.SetFloat("masterVol", master);
    }

    public void SetSfxLvl(float sfx) {
        mixer.SetFloat("sfxVol", sfx);
    }
}
