/*
 * Handles a key pickup in the level: when the player enters its trigger, it counts once, updates
 * GameController according to the object's name, plays its sound, spawns a reward popup and then
 * plays its ending particles before removing itself. The GameController is found in Awake and the
 * sound source is created in Start, so both exist before any trigger can fire.
 */
using UnityEngine;

public class llave : MonoBehaviour
{
    private GameController _gameController;
    public MeshRenderer _mesh;
    public ParticleSystem _parIniciales;
    public GameObject _parFinalesGO;
    public bool _cogida;
    public BoxCollider _collider;
    public GameObject _imagenPremioPrefab;
    public Sprite _imagen;
    public AudioClip _audioClip;

    private AudioSource _audioSource;

    private void Awake()
    {
        // Looks up an object named "GameController" in the scene; the key cannot count a pickup
        // without it.
        _gameController = GameObject.Find("GameController").GetComponent<GameController>();
     }

    private void Start()
    {
        _audioSource = SoundController.CrearAudioSourceEFXDesdeCLip(gameObject, _audioClip, SoundController.TIPO_BUS.EFX);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Setting _cogida and disabling the collider ensure that a second trigger, from the
            // same or another player collider, does not count the key twice.
            if (!_cogida)
            {
                _cogida = true;
                _collider.enabled = false;
                // Only the object name decides the effect: "llave_chica" raises both small-key
                // counters by one, "llave_grande" sets a flag, and any other name only plays the
                // effects.
                if (gameObject.name.Contains("llave_chica"))
                {
                    _gameController.LlaveChica++;
                    _gameController._numLlavesPlateadasConseguidas++;
                }
                else if (gameObject.name.Contains("llave_grande"))
                {
                    _gameController.LlaveGrande = true;
                }

                _audioSource.Play();
                // No item is passed, so the popup takes its explicit-sprite branch and chooses its
                // target by sprite name.
                UIControllerNivel._instanceRef.CrearSpritePremio(_imagen, null, other.gameObject.transform);
                EjecutarParticula();
            }
        }
    }
   
    private void EjecutarParticula()
    {
        _parIniciales.Stop();
        _mesh.enabled = false;
        _parFinalesGO.SetActive(true);
        // The 3 second delay leaves time for the final particles to play before the object is
        // removed.
        Destroy(gameObject, 3f);
    }

    private void TerminarAnimacion()
    {
        gameObject.GetComponent<Animator>().enabled = false;
    }
   
}
