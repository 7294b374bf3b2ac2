using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    /// <summary>
    /// Kept across frames. Input sets it only while grounded, so in the air the last horizontal
    /// speed carries on and only gravity changes y.
    /// </summary>
    private CharacterController controller;
    private Vector3 direction;
    public float movSpeed = 10;
    /// <summary>
    /// Scaled by 50 in Update, so 5 gives 250 units/s². A jump with jumpForce 40 then peaks after
    /// 0.16 s at about 3.2 units.
    /// </summary>
    public float gravity = 5;
    public float jumpForce = 40;
    public float pushForce = 2.0F;

    // Start is called before the first frame update
    void Start()
    {
        //Coloca o script do character controler no controller
        controller = GetComponent<CharacterController>();
    }
    
    /// <summary>
    /// Pushes any non-kinematic rigidbody the controller walks into with horizontal velocity only.
    /// A hit moving along +x with pushForce 2 sets velocity to (2, 0, 0), replacing its previous
    /// velocity, vertical part included.
    /// </summary>
    void OnControllerColliderHit (ControllerColliderHit hit) {
        Rigidbody body = hit.collider.attachedRigidbody;
        if (body == null || body.isKinematic)
            return;

        // so leva equilibrado em baixo
        Vector3 pushDir = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z);

        // define a velocidade do corpo
        body.velocity = pushDir * pushForce;
    }

    // Update is called once per frame
    void Update()
    {
        //Chão
        if(controller.isGrounded){
            // Pega a direção a qual o personagem esta direcionado, ou pega o vetor;
            direction = Vector3.zero;
            
            //Se toda vez que pressionar o D, for para direita
            if(Input.GetKey("d")){
                //Determina a direção x que o personagem vai andar, pra direita ou pra esquerda
                direction.x = movSpeed;
            }
            // Checked after D, so A wins when both are held; S likewise beats W. W with D moves
            // diagonally at about 14.1 when movSpeed is 10.
            if(Input.GetKey("a")){
                //Determina a direção x que o personagem vai andar, pra direita ou pra esquerda
                direction.x = -movSpeed;
            }
            if(Input.GetKey("w")){
                //Determina a direção z que o personagem vai andar, pra frente ou pra trás
                direction.z = movSpeed;
            }
            if(Input.GetKey("s")){
                //Determina a direção z que o personagem vai andar, pra frente ou pra trás
                direction.z = -movSpeed;
            }
            // GetKeyDown, so holding Space does not repeat the jump.
            if(Input.GetKeyDown(KeyCode.Space)){
                //Determina a direção y, vai pular;
                direction.y = jumpForce;
            }

            //Converte a direção do espaço local do personagem para o espaço do mundo
            direction = transform.TransformDirection(direction);
        }

        //Gravidade, leva o personagem pra baixo quando cai da plataforma, Sem ela não funciona
        direction.y -= gravity * 50 * Time.deltaTime;

        //Passa a direção para o comando de movimentação;
        controller.Move(direction * Time.deltaTime); 
    }
}
