using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    private CanvasRenderer obj;
    public float velFade;
    public static float vel = 1;
    /// <summary>
    /// Counts the intro screens: 0 first, 1 second, 2 finished. Menu moves 2 to 3 and Play sets 4.
    /// Static, so MenuPause.Quit can reset it to replay the intro.
    /// </summary>
    public static float cont;
    public static bool fadeIn = true;
    public GameObject telaFacul;
    public GameObject telaGrupo;
    // Only one Rotina runs at a time; it times the whole screen.
    private bool rotinaAtiva;

    // Start is called before the first frame update
    void Start()
    {
        obj = GetComponent<CanvasRenderer>();
        telaGrupo.SetActive(false);
        obj.SetAlpha(1);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any key starts fading the overlay back in, which leads on to the next screen: the
        // running Rotina stops and a new one times the fade back.
        if(Input.anyKeyDown && fadeIn == true){
            fadeIn = false;
            StopCoroutine("Rotina");
            rotinaAtiva = false;
        }
        if(fadeIn == true && cont < 3){
            if(vel > 0){
                // vel is the overlay alpha: 1 is opaque, 0 is clear. With velFade 0.5 a full fade
                // takes two seconds.
                vel -= velFade * Time.deltaTime;
                if(!rotinaAtiva) StartCoroutine("Rotina");
            }
        }else if(fadeIn == false && cont < 3 && vel < 1){
                vel += velFade * Time.deltaTime;
                if(!rotinaAtiva) StartCoroutine("Rotina");
            }
            obj.SetAlpha(vel);
    }

      IEnumerator Rotina(){
        rotinaAtiva = true;
        if(fadeIn == true){
        yield return new WaitForSeconds(5f);
            fadeIn = false;
        }
        if(fadeIn == false && cont == 0){
        yield return new WaitForSeconds(2f);
            fadeIn = true;
            telaFacul.SetActive(false);
            telaGrupo.SetActive(true);
            cont = 1;
        }
        if(fadeIn == false && cont == 1){
        yield return new WaitForSeconds(2f);
            fadeIn = true;
            telaGrupo.SetActive(false);
            cont = 2;
        this.gameObject.SetActive(false);
        }
        rotinaAtiva = false;
      }
}
