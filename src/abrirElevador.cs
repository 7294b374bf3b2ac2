/*
 * Opens elevator doors according to the shared static numPorta: portaEleva1 animates at 1 and
 * portaEleva2 at 2. The second door also runs the ending, fading in a white overlay, showing the
 * logo and allowing a return to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class abrirElevador : MonoBehaviour {
    public static int numPorta = 0;
    public GameObject imagemFinal;
    public GameObject logoFinal;
    public GameObject finalWalls;

    private Animator animPortaEleva;
    public CanvasRenderer fadeBranca;
    private float velAlpha;

    public static bool fim;
    // Use this for initialization
    void Start () {

        animPortaEleva = GetComponent<Animator>();

        velAlpha = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (numPorta == 1 & gameObject.name == "portaEleva1")
        {
            animPortaEleva.enabled = true;
        }
        if (numPorta == 2 & gameObject.name == "portaEleva2")
        {
            animPortaEleva.enabled = true;

            imagemFinal.SetActive(true);
            fadeBranca.SetAlpha(velAlpha);
            fim = true;

            if (velAlpha < 1f)
            {
                // Alpha climbs 0.1 per second, so full white takes about ten seconds and the logo
                // appears after about eight.
                velAlpha += 0.1f * Time.deltaTime;
            }
            if (velAlpha > 0.8)
            {
                logoFinal.SetActive(true);
            }
            // Escape works only once the fade is complete.
            if (velAlpha >= 1f && Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("MenuPrincipal");
            }
        }
    }
}
