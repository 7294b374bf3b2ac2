using UnityEngine;

/// <summary>
/// CharacterController movement: axis values ramp up and down with the keys, sprint raises the cap,
/// gravity is applied every frame.
/// </summary>
public class NovoControl : MonoBehaviour {
    public static CharacterController controller;
    public static Vector3 direction;
    public float axisH, axisV;
    public int maxSprint; //max de sprint
    public int maxSpeed;  //quando anda para frete
    private int speed;
    private FootStepsSND ftt;

    //sistema de sgtope/frear
    private bool tinhaPulado; //se ele tinha pulado
    RaycastHit dec;
    public static float nX;

    public float gravity = 5.0F;
    public float jumpForce = 40.0F;
    public float pushForce = 2.0F;

    float acel = 0.5f;
    float acelH = 0.5f;
    int layer;

    void Start() {
        controller = GetComponent<CharacterController>();
        // Unity allows the layer lookup in Start, not in a field initializer.
        layer = LayerMask.NameToLayer("Player");
        // Keeps the walking speed so it can be restored when Shift is released.
        speed = maxSpeed; //speed = velocidade de andar
        ftt = GetComponent<FootStepsSND>();
    }

    void Update() {
        //--------------------apertou  (SPRINT)---------------------------//
        if (Input.GetKey(KeyCode.LeftShift)) {
            maxSpeed = maxSprint; //correr mais rapido, aumenta a velocidade
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift)) {
            maxSpeed = speed; //voltar a velocidade de andar
        }


        if (controller.isGrounded) //esta no chao
        {
            if (tinhaPulado) { //se esteve no ar, cair com som
                tinhaPulado = false;
                ftt.AterrizaSND();
            }

            // While grounded, direction is rebuilt from zero each frame, which also drops the
            // vertical speed built up by gravity.
            direction = Vector3.zero;
            direction.x = axisH * maxSpeed;
            direction.z = axisV * maxSpeed;

            Movimentos();
            Desacelera();

            if (Input.GetKeyDown(KeyCode.Space) && !GameControler.die) { //apertou
                // The jump is a single vertical impulse; gravity then reduces direction.y every
                // frame.
                direction.y = jumpForce; //frame em que ele pula
                ftt.PulaSND(); //som de pulo
                tinhaPulado = true; //se ele tinha pulado (true)
            }

            direction = transform.TransformDirection(direction); //local-global
        }

        if (!controller.isGrounded) //esta no ar
        {
            Movimentos();
            Desacelera();
            // In the air, x and z are reset while y is kept, so gravity accumulates across frames.
            direction.z = axisV * maxSpeed; //acelera no ar
            direction.x = axisH * maxSpeed;
            direction = transform.TransformDirection(direction); //toda vez que apertar para mover, esta mover personagem
        }

        // For example, with gravity 5 this removes 250 units per second from vertical speed.
        direction.y -= gravity * 50 * Time.deltaTime; //gravidade
        controller.Move(direction * Time.deltaTime); //mover personagem

        DetectorDeMaterial();
    }

    private void Desacelera() {
        //desacelerar horizontal
        if (axisH > 0 && !Input.GetKey(KeyCode.D)) {
            axisH -= acelH;
        }

        if (axisH < 0 && !Input.GetKey(KeyCode.A)) {
            axisH += acelH;
        }

        //desacelerar vertical
        if (axisV > 0 && !Input.GetKey(KeyCode.W)) {
            axisV -= acel;
        }

        if (axisV < 0 && !Input.GetKey(KeyCode.S)) {
            axisV += acel;
        }
    }

    private void Movimentos() //andar
    {
        // Input is ignored once the elevator has finished or the player has died, and the axes
        // then only decay.
        if (!abrirElevador.fim && !GameControler.die) {
            //direita
            if (Input.GetKey(KeyCode.D) && axisH < maxSpeed) {
                axisH += acelH;
            }

            //esquerda
            if (Input.GetKey(KeyCode.A) && axisH > -maxSpeed) {
                axisH -= acelH;
            }

            //frente
            if (Input.GetKey(KeyCode.W) && axisV < maxSpeed) {
                axisV += acel;
            }

            //tras
            if (Input.GetKey(KeyCode.S) && axisV > -maxSpeed) {
                axisV -= acel;
            }
        }
    }

    void OnCollisionEnter(Collision col) {
        print("colidiu");

        if (col.gameObject.name == "tetoDie") {
            KillPlayer.game.RespawnPlayer();
        }


        //------------------------STOMP MATAR QUANDO COLIDE COM CUBO------------------------------------
        if (col.collider.tag == "Cube" || col.collider.tag == "AnotherCube") {
            const float cubeBigForce = 60; //ficar parado se for muito forte (cubo grande)
            const float cubeSmallForce = 30; //velocidade max do impacto (cubo pequeno)


            // Light cubes (mass < 50) kill only above 60 on an axis, heavy cubes (mass > 50)
            // already above 30. Upward y speed is never checked, and a mass of exactly 50 never
            // kills.
            if (((col.rigidbody.velocity.x > cubeBigForce && col.rigidbody.mass < 50) ||
                 (col.rigidbody.velocity.x < -cubeBigForce && col.rigidbody.mass < 50)) ||
                (col.rigidbody.velocity.y < -cubeBigForce && col.rigidbody.mass < 50) ||
                (col.rigidbody.velocity.z > cubeBigForce && col.rigidbody.mass < 50) ||
                (col.rigidbody.velocity.z < -cubeBigForce && col.rigidbody.mass < 50)) {
                KillPlayer.game.RespawnPlayer();
            }

            if (((col.rigidbody.velocity.x > cubeSmallForce && col.rigidbody.mass > 50) ||
                 (col.rigidbody.velocity.x < -cubeSmallForce && col.rigidbody.mass > 50)) ||
                (col.rigidbody.velocity.y < -cubeSmallForce && col.rigidbody.mass > 50) ||
                (col.rigidbody.velocity.z > cubeSmallForce && col.rigidbody.mass > 50) ||
                (col.rigidbody.velocity.z < -cubeSmallForce && col.rigidbody.mass > 50)) {
                KillPlayer.game.RespawnPlayer();
            }
        }
    }


    private void DetectorDeMaterial() {
        // Picks the footstep surface from whatever lies up to 16 units below the player.
        if (Physics.Raycast(this.gameObject.transform.position, Vector3.down, out dec, 16.0f)) {
            if (dec.collider.gameObject.name == "Terrain") {
                ftt.piso = "grama";
                print("x");
            }
            else if (dec.collider.gameObject.CompareTag("Water")) {
                ftt.piso = "agua";
            }
            else {
                ftt.piso = "concreto";
            }

            print(dec.distance);
        }
    }
}
