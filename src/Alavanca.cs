using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Alavanca : MonoBehaviour
{
    private Animator animAlavanca;
    /// <summary>
    /// Static, so it keeps its value across scene loads and other scripts such as Rotation read it.
    /// It turns true one second after the lever is pulled.
    /// </summary>
    public static bool ativouAlavanca = false;
    public GameObject cubeReserva;
    public GameObject textE;

    // Start is called before the first frame update
    void Start()
    {
        animAlavanca = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(ativouAlavanca){
            textE.SetActive(false);
        }
    }

    /// <summary>
    /// Runs every physics step while a collider overlaps. Only the Player sees the prompt and can
    /// pull the lever with E.
    /// </summary>
    private void OnTriggerStay(Collider col){
        if(ativouAlavanca == false && col.gameObject.tag == "Player"){
            textE.SetActive(true);
        }
        if(col.gameObject.tag == "Player"){
            if(Input.GetKeyDown(KeyCode.E)){
                animAlavanca.enabled = true;
                cubeReserva.SetActive(true);
                StartCoroutine("Tempo");
            }
        }
    }

    private void OnTriggerExit(Collider col){
        if(col.gameObject.tag == "Player"){
            if(ativouAlavanca == false){
                textE.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets the flag one second after the pull. Pressing E again before then starts another delay.
    /// </summary>
    IEnumerator Tempo(){
        yield return new WaitForSeconds(1f);
        ativouAlavanca = true;
    }
}
