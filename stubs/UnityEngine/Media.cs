// Stand-in for Unity's audio, animation, canvas, light, screen, quality, cursor, scene and UI
// members that the game's scripts call; not Unity itself. What is seen and heard goes to the
// event log.
using System.Collections.Generic;

namespace UnityEngine {
    public class AudioClip : Object {
        public AudioClip(string name) { this.name = name; }
    }

    public class AnimationClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1, pitch = 1, spatialBlend;

        public void Play() { Host.Log("sound " + clip?.name + " on " + name); }
        public void PlayOneShot(AudioClip shot, float volumeScale = 1) { Host.Log("sound " + shot?.name + " on " + name); }
        public void Stop() { }
    }

    public class Animator : Behaviour {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { Set(name, value); }
        public void SetInteger(string name, int value) { Set(name, value); }
        public void SetFloat(string name, float value) { Set(name, value); }
        public void SetTrigger(string name) { Host.Log("anim " + this.name + " trigger " + name); }

        void Set(string name, object value) {
            if (parameters.TryGetValue(name, out object old) && old.Equals(value)) return;
            parameters[name] = value;
            Host.Log("anim " + this.name + " " + name + "=" + Host.Text(value));
        }

        internal override void Changed() { Host.Log("anim " + name + " enabled " + Host.Text(enabled)); }
    }

    public class CanvasRenderer : Component {
        float alpha = 1;
        public void SetAlpha(float value) { alpha = value; }
        public float GetAlpha() { return alpha; }
    }

    public class Light : Behaviour {
        public float intensity = 1;
    }

    public class ParticleSystem : Component { }

    public class LineRenderer : Component { }

    public struct Resolution {
        public int width, height;
    }

    public static class Screen {
        /// <summary>
        /// A fixed list of three sizes is returned here, whereas Unity lists what the display
        /// actually supports.
        /// </summary>
        public static Resolution[] resolutions {
            get {
                return new[] {
                    new Resolution { width = 1280, height = 720 },
                    new Resolution { width = 1366, height = 768 },
                    new Resolution { width = 1920, height = 1080 }
                };
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen) {
            Host.Log("resolution " + width + "x" + height + " fullscreen " + Host.Text(fullscreen));
        }
    }

    public static class QualitySettings {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { Host.Log("quality " + index); }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}

namespace UnityEngine.Audio {
    public class AudioMixer : Object {
        /// <summary>
        /// Always returns true here, while Unity returns false when the mixer has no exposed
        /// parameter of that name.
        /// </summary>
        public bool SetFloat(string name, float value) {
            Host.Log("mixer " + name + "=" + Host.Text(value));
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) { Host.LoadLater(sceneName); }
    }
}

namespace UnityEngine.UI {
    public class Slider : Behaviour { }

    public class Toggle : Behaviour {
        public bool isOn, interactable = true;
    }

    public class Dropdown : Behaviour {
        public int value;
    }
}
