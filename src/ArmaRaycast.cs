/*
 * Drives a two-point rope tool from a forward raycast. A left click on a Cube or Wall pins the
 * first point at cont 0 and the second at cont 1, and a right click at cont 2 arms the pull. The
 * first object gets a SpringJoint and MoveCube, and the second becomes the joint's connected body.
 * F clears the markers, HUD and state back to cont 0, and tutorial steps advance through
 * TelaTexto.
 */
using UnityEngine;

public class ArmaRaycast : MonoBehaviour
{
    private LineRenderer line;
    public static bool armaAtivada;
    public float distancia;
    private RaycastHit alvo;
    public GameObject alvoA;
    public GameObject alvoB;
    public GameObject hudA;
    public GameObject hudB;
    public GameObject hudC;
    private GameObject prefabCloneA;
    private GameObject prefabCloneB;
    private Rigidbody body;
    public static bool cancelarArma = false;
    /// <summary>
    /// Stage counter: 0 means no point is set, 1 means the first point is set, and 2 means both are
    /// set. Each click handler fires only at its own stage.
    /// </summary>
    public static int cont;
    private AudioSource src;
    public AudioClip om_hit;
    public AudioClip om_pull;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();
        hudA.SetActive(false);
        hudB.SetActive(false);  
        hudC.SetActive(false);
        src = GetComponentInChildren<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CriarTiro();

        // The hand's idle animation follows cancelarArma, so it goes idle after F and leaves idle
        // after the first hit.
        if(cancelarArma == false){
            Animacao.handAnim.SetBool("idle", false);
        }else{
            Animacao.handAnim.SetBool("idle", true);
        }
    }

    private void CriarTiro(){
        
        if(Input.GetMouseButtonDown(1)){
            if(cont == 2){
                armaAtivada = true;
                hudC.SetActive(true);
                src.PlayOneShot(om_pull);
            }
        }
        // The cast is given no maximum distance; distancia only sets the length of the debug ray
        // drawn below.
        if(Physics.Raycast(this.transform.position, this.transform.forward, out alvo)){
            // The tag tests are grouped, so the click, step and GameControler.die checks apply to
            // both Cube and Wall hits.
            if((alvo.collider.gameObject.tag == "Cube" || alvo.collider.gameObject.tag == ("Wall")) && Input.GetMouseButtonDown(0) && cont == 0 && GameControler.die == false){
                if(alvo.collider.tag == ("Cube")){
                    if(TelaTexto.tutorialOn == true){
                        TelaTexto.tx = 1;
                        TelaTexto.ativaTexto = true;
                    }
                }
                cancelarArma = false;
                Animacao.handAnim.SetTrigger("tiro");
                hudA.SetActive(true);
                Quaternion rot = Quaternion.FromToRotation(Vector3.forward, alvo.normal);
                prefabCloneA = Instantiate(alvoA, alvo.point, rot);
                // Parenting the marker to the hit object keeps it on the surface as that object
                // moves.
                prefabCloneA.transform.parent = alvo.transform;
                if(alvo.collider.gameObject.tag == "Cube"){
                    // Retagging stops the same object from matching Cube or Wall again, so the
                    // second point has to land on a different object.
                    alvo.collider.gameObject.tag = "AnotherCube";
                }
                if(alvo.collider.gameObject.tag == "Wall"){
                    alvo.collider.gameObject.tag = "AnotherWall";
                }
                alvo.collider.gameObject.AddComponent<SpringJoint>();
                alvo.collider.gameObject.AddComponent<MoveCube>();
                // The first anchor is stored in the hit object's local space, so it stays on the
                // same spot as the object moves or turns.
                MoveCube.rope = alvo.transform.InverseTransformPoint(alvo.point);
                cont = 1;
                src.PlayOneShot(om_hit);
                
            }else if((alvo.collider.gameObject.tag == "Cube" || alvo.collider.gameObject.tag == ("Wall")) && Input.GetMouseButtonDown(0) && cont == 1 && GameControler.die == false){
                if(alvo.collider.tag == ("Wall")){
                    if(TelaTexto.tutorialOn == true){
                        TelaTexto.tx = 2;
                    }
                }
                Animacao.handAnim.SetTrigger("abaixa");
                hudB.SetActive(true);
                Quaternion rot = Quaternion.FromToRotation(Vector3.forward, alvo.normal);
                prefabCloneB = Instantiate(alvoB, alvo.point, rot);
                prefabCloneB.transform.parent = alvo.transform;
                if(alvo.collider.gameObject.tag == "Cube"){
                        alvo.collider.gameObject.tag = "AnotherCube";
                }
                // connectedAnchor is in the connected body's local space, so the hit point is
                // converted with the second object's transform.
                MoveCube.joint.connectedAnchor = alvo.transform.InverseTransformPoint(alvo.point);
                if(alvo.collider.gameObject.tag == "Wall"){
                    alvo.collider.gameObject.tag = "AnotherWall";
                    // A Wall gets a Rigidbody here so the joint has a body to connect to; a Cube
                    // is given none here.
                    alvo.collider.gameObject.AddComponent<Rigidbody>();
                }
                MoveCube.joint.connectedBody = alvo.rigidbody;
                alvo.collider.gameObject.AddComponent<MoveCube2>();
                cont = 2;
                src.PlayOneShot(om_hit);
                
            }
            Debug.DrawRay(this.transform.position, this.transform.forward * distancia, Color.red);
        }
        // F cancels the tool at any stage. Tutorial text resets, or at step 3 the text objects are
        // destroyed and the step moves to 4. Then all markers, HUD and flags are cleared.
        if(Input.GetKeyDown(KeyCode.F)){
            if(TelaTexto.tutorialOn == true && TelaTexto.tx > 0){
                TelaTexto.ativaTexto = false;
                TelaTexto.tx = 0;
                // ativaTexto is set false and then true so the text for step 0 is shown again.
                TelaTexto.ativaTexto = true;
            }
            if(TelaTexto.tx == 3){
                TelaTexto.ativaTexto = false;
                TelaTexto.tx = 4;
                print("DEU CERTO PORRA");
                Destroy(GameObject.FindGameObjectWithTag("Text"));
                Destroy(GameObject.FindGameObjectWithTag("text"));
            }
            armaAtivada = false;
            cancelarArma = true;
            hudA.SetActive(false);
            hudB.SetActive(false);
            hudC.SetActive(false);
            Destroy(prefabCloneA);
            Destroy(prefabCloneB);
            cont = 0;
        }
    }
}
