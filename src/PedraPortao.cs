using UnityEngine;

public class PedraPortao : MonoBehaviour
{
    public static bool terminou = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once the stone leaves the x range from -135 to -115 in either direction. The
        // script then removes itself, so this block runs once.
        if(this.transform.position.x >= -115 || this.transform.position.x <= -135){
            AIborboleta.numero = 1;
            this.GetComponent<AudioSource>().Play();
            terminou = true;
            TelaTexto.tutorialOn = false;
            TelaTexto.ativaTexto = true;
            TelaTexto.tx = 3;
            AIborboleta.anim.SetInteger("texto", 2);
            AIborboleta.colisor.enabled = true;
            Destroy(this.gameObject.GetComponent("PedraPortao"));
        }
        
    }
}
