using UnityEngine;

/// This Scripts handles all the impact prefabs and sounds on RigidBOdies
/// How To Use: Simply attach this script to any prop that has rigidBody with isKinematic UNCHECKED and
/// that has a COLLIDER (the Colliders that do not collide with the player are also effected).
/// Then Attach The sounds in the inspector and a prefab that will play every time there is an impact to this prop.
///
/// If The block is marked as isBig, it won't play the impacts, instea it'll play a RUMBLE; There are settings for the impacts on the inspector.
public class BlockSND : MonoBehaviour {
    /// <summary>
    /// Plays impact effects and sounds for physics props; big props only play a rumble on very hard
    /// hits.
    /// </summary>
    public AudioClip BlockCrash, BlockCrashWall; //Impacts clips. One plays when it hits the ground/props, and the other one when it hits walls.
    public GameObject Impact; //When The block crashes, it instantiates a ImpactPrefab, preferably the one with three bang bangs pooffs. One spawns everytimes the block hits an object/player;
    public bool isBig; // Checks if it's a rumble or impact
    [SerializeField]
    AudioClip superHeavyCrash;
    public bool debug;

    /// <summary>
    /// Starts at 0.5 s, so impacts while the scene loads are silent.
    /// </summary>
    private float cooldownSND = .5f;
    private AudioSource ssd;

    private void Start() {
        if (isBig) {
            // Big props get an AudioSource added at runtime; small ones use the one on the spawned
            // Impact prefab.
            gameObject.AddComponent<AudioSource>();
            ssd = GetComponent<AudioSource>();
            ssd.spatialBlend = 0.3f;
        }
    }

    private void Update() {
        // Cooldown for impact sounds
        if (cooldownSND > 0) {
            cooldownSND -= Time.deltaTime;
        }
        else if (cooldownSND < 0) {
            cooldownSND = 0;
        }
    }

    void OnCollisionEnter(Collision hit) {
        // Big Thing Colliding
        if (isBig) {
            GrandeImpacto(hit);
        }
        else {
            Impacto(hit);
        }
    }

    private void GrandeImpacto(Collision col) {
        // Only relative speeds above 230 make a sound, at volume scale 4.
        if (col.relativeVelocity.magnitude > 230) {
            ssd.PlayOneShot(superHeavyCrash, 4);
        }
    }

    private void Impacto(Collision col) {
        // Only a soft hit, in the else branches below, sets the cooldown; loud hits never do, so
        // they are not rate-limited.
        if (cooldownSND != 0) {
            return;
        }

        float mass = GetComponent<Rigidbody>().mass;


        if (col.gameObject.CompareTag("Wall") || col.gameObject.CompareTag("AnotherWall")) {
            SomParede(col, mass);
        }
        else if (col.gameObject.CompareTag("Cube") || col.gameObject.CompareTag("AnotherCube")) {
            SomEntreCubos(col, mass);
        }
        else {
            if (debug) {
                print("Impacto: Erro, nenhum caso encontrado");
            }

            return;
        }
    }

    private void SomEntreCubos(Collision hit, float mass) {
        // Speed is divided by 4.5: above 9 units per second a sound plays, and the volume scale is
        // capped at 6, reached at 27.
        float relVel = hit.relativeVelocity.magnitude / 4.5f;

        if (relVel > 2) {
            int index = 0;
            bool foundIndex = false;
            // The contact point used is the first one whose other collider is a cube; without one
            // no sound plays.
            for (int i = 0; i < hit.contacts.Length; i++) {
                if (hit.contacts[i].otherCollider.tag == "Cube" || hit.contacts[i].otherCollider.tag == "AnotherCube") {
                    foundIndex = true;
                    index = i;
                    break;
                }
            }

            if (!foundIndex) {
                if (debug) {
                    print("EntreCubos: Erro, sem contato");
                }

                return;
            }

            Vector3 impactPoint = hit.contacts[index].point;

            GameObject impact = Instantiate(Impact); // As instantiate does not play audio, so we need to SPawn it and grab its audiosource
            impact.transform.position = impactPoint;
            if (relVel > 6) {
                relVel = 6;
            }

            AudioSource tempAudSrc = impact.GetComponent<AudioSource>();
            // Pitch shifts are added to the prefab's pitch, so each impact varies slightly.
            tempAudSrc.pitch += Random.Range(-.15f, .15f);
            tempAudSrc.PlayOneShot(BlockCrash, relVel);
        }
        else {
            if (debug) {
                print("SomEntreCubos, erro, velocidade insuficiente");
            }

            cooldownSND = .5f;
            return;
        }
    }

    private void SomParede(Collision hit, float mass) {
        // Divided by 5: a sound plays above 7.5 units per second, and volume is capped at 6,
        // reached at 30.
        float relVel = (hit.relativeVelocity.magnitude) / 5;

        if (relVel > 1.5f) {
            int index = 0;
            bool foundIndex = false;
            for (int i = 0; i < hit.contacts.Length; i++) {
                if (hit.contacts[i].otherCollider.tag == "Wall" || hit.contacts[i].otherCollider.tag == "AnotherWall") {
                    foundIndex = true;
                    index = i;
                    break;
                }
            }

            if (!foundIndex) {
                return;
            }

            Vector3 impactPoint = hit.contacts[index].point;

            GameObject impact = Instantiate(Impact); // As instantiate does not play audio, so we need to SPawn it and grab its audiosource
            impact.transform.position = impactPoint;
            if (relVel > 6) {
                relVel = 6;
            }

            AudioSource tempAudSrc = impact.GetComponent<AudioSource>();
            // Mass below 26 plays at 0.75 pitch and above 74 at 1.25; a mass of exactly 50 keeps
            // the prefab's pitch.
            if (mass != 50) {
                if (mass < 26) {
                    tempAudSrc.pitch = 0.75f;
                }
                else if (mass > 74) {
                    tempAudSrc.pitch = 1.25f;
                }
                else {
                    tempAudSrc.pitch += Random.Range(-.1f, .1f);
                }
            }

            tempAudSrc.PlayOneShot(BlockCrashWall, relVel);
        }
        else {
            if (debug) {
                print("SomNaParede, Erro, velocidade insuficiente");
            }

            cooldownSND = .5f;
            return;
        }
    }
}
