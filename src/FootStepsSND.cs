using UnityEngine;

/// <summary>
/// Plays footstep, jump and landing clips chosen by the current floor string in piso; other scripts
/// are expected to set piso to "concreto", "grama" or "agua".
/// </summary>
public class FootStepsSND : MonoBehaviour
{
	// Variables
	private CharacterController pCtrl;
	private NovoControl pCtrlScript;
	private AudioSource pSource;
	[SerializeField] AudioClip[] ftsp_concreto; // O [SerializeField] serve pra deixar editável no Inspector (serializar); pode ser usado com o _ no começo
	[SerializeField] AudioClip pula_concreto;
	[SerializeField] AudioClip aterriza_concreto;

	[SerializeField] AudioClip[] ftsp_grama; // O [SerializeField] serve pra deixar editável no Inspector (serializar); pode ser usado com o _ no começo
	[SerializeField] AudioClip pula_grama;
	[SerializeField] AudioClip aterriza_grama;

	[SerializeField] AudioClip[] ftsp_agua; // O [SerializeField] serve pra deixar editável no Inspector (serializar); pode ser usado com o _ no começo
	[SerializeField] AudioClip pula_agua;
	[SerializeField] AudioClip aterriza_agua;

	public float stepLength = 0.45f;
	private float toStep = 1f;
	private float _toStep;
    public string piso;

	void Start()
	{
		pCtrl = GetComponent<CharacterController>();
		pCtrlScript = GetComponent<NovoControl>();
		pSource = GetComponentInChildren<AudioSource>(); //para fazer este som especificamente em teste, achar o som 3D do player (dentro de FirstPersonCharacter)
													   //adicionar audiosource utilizando GetComponent<AudioSource>() no objeto especifico para ser colocado esse som
		_toStep = toStep;
		piso = "concreto"; // esse é o piso padrão caso eu esqueça de mudar o objeto para outro som
	}

	void Update()
	{
		ContaPassos();
	}

	//Toca um somzinho de passo quando o personagem anda nos diferentes pisos
	void PlayFootStepAudio()
	{
		if (!pCtrl.isGrounded)
		{
			return;
		}

		if (piso == "concreto")
		{
			// Index 0 is never picked here; after each step the played clip is swapped into slot
			// 0, so the same clip never plays twice in a row. Each array needs at least two clips.
			int n = Random.Range(1, ftsp_concreto.Length); //usar -1 pode resultar em bugs em alguns casos
			pSource.clip = ftsp_concreto[n];
			pSource.PlayOneShot(pSource.clip);
			// Swap: the previous slot-0 clip goes back into the pool and the clip just played is
			// parked at 0.
			ftsp_concreto[n] = ftsp_concreto[0];            // quebra o ciclo impedindo que o mesmo som toque pelo menos 2 vezes
			ftsp_concreto[0] = pSource.clip;

		}
		else if (piso == "grama")
		{
			int n = Random.Range(1, ftsp_grama.Length); //usar -1 pode resultar em bugs em alguns casos
			pSource.clip = ftsp_grama[n];
			pSource.PlayOneShot(pSource.clip);
			ftsp_grama[n] = ftsp_grama[0];
			ftsp_grama[0] = pSource.clip;
		}
		else if (piso == "agua")
		{
			int n = Random.Range(1, ftsp_agua.Length); //usar -1 pode resultar em bugs em alguns casos
			pSource.clip = ftsp_agua[n];
			pSource.PlayOneShot(pSource.clip);
			ftsp_agua[n] = ftsp_agua[0];
			ftsp_agua[0] = pSource.clip;
		}
	}
	
	void ContaPassos()
	{
		// Player anda = toca os sons do passos
		if (_toStep>0) //condição necessária para o som ocorrer
		{
			// Counts down from toStep by distance fraction; at full speed with stepLength 0.45 one
			// step takes about 1 / 0.45 ≈ 2.2 seconds of movement.
			_toStep -= pCtrl.velocity.magnitude / pCtrlScript.maxSpeed * Time.deltaTime * stepLength;
			// Sprint is detected by maxSpeed having been set equal to maxSprint, which shortens
			// the step interval and raises pitch.
			if (pCtrlScript.maxSpeed == pCtrlScript.maxSprint)
			{
				stepLength = 0.6f;
				pSource.pitch = 1.15f; //altera pitch (altura) do som para dar velocidade maior
			} else
            {
				stepLength = 0.45f;
				pSource.pitch = 1f; //o mesmo som fica mais grave, parando a ação
			}
			
		} else
		{
			// Reached when the counter drops to zero or below; the step sound is skipped in the
			// air, but the counter still resets.
			PlayFootStepAudio();
			_toStep = toStep;
		}
	}

    /// <summary>
    /// Any piso other than "grama" or "agua" falls back to the concrete clip, unlike footsteps,
    /// which play nothing for unknown values.
    /// </summary>
    public void PulaSND()
    {
        if (piso == "grama")
        {
            pSource.PlayOneShot(pula_grama);
        }
        else if (piso == "agua")
        {
            pSource.PlayOneShot(pula_agua);
        }
        else
        {
            pSource.PlayOneShot(pula_concreto);
        }
    }

    public void AterrizaSND()
    {
        if (piso == "grama")
        {
            pSource.PlayOneShot(aterriza_grama);
        }
        else if (piso == "agua")
        {
            pSource.PlayOneShot(aterriza_agua);
        }
        else
        {
            pSource.PlayOneShot(aterriza_concreto);
        }
    }
}
