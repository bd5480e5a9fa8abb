/*
 * Shows a reward icon on the UI that pops in above the player, flies to the UI counter for the
 * item and then pulses that counter. FactoryCrearPanel instantiates the prefab under a parent
 * canvas, where Awake has already run to clear the image and cache the RectTransform. It then
 * calls Init, which picks the icon and target, builds the tween, schedules the sound and sets the
 * object to be destroyed after 4 seconds. Start runs after Init, so it can use the player
 * transform that Init stored to anchor the icon above the player.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpritePremioCanvas : MonoBehaviour
{
   
    public Image _imagen;

    public AudioSource _audioFinal;

    /// <summary>
    /// The parent must have a RectTransform; it is passed as the follow target but Init does not
    /// use it.
    /// </summary>
    public static void FactoryCrearPanel(GameObject prefab, Sprite sprite, Item item, Transform playerTransform, GameObject padre)
    {
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(padre.transform);
        go.transform.localPosition = Vector3.zero;
        // The component is searched in children, so the script may sit on a child of the prefab
        // root.
        go.GetComponentInChildren<SpritePremioCanvas>().Init(sprite, item, playerTransform, padre.GetComponent<RectTransform>());

    }

    /// <summary>
    /// Runs during Instantiate, before the factory calls Init, so Init always starts from a null
    /// sprite and a cached _rectTransThis.
    /// </summary>
    private void Awake()
    {
        _imagen.sprite = null;
        _rectTransThis = gameObject.GetComponent<RectTransform>();
    }


    private RectTransform _rectTransThis;
    private Transform _playerTransf;
    private Sequence _secuencia;
    private GameObject _objetoDestinoGO;

    /// <summary>
    /// Three cases pick the icon and destination: an explicit sprite, chosen by sprite name; a Runa
    /// drawn by RunaConstructor; or any other item, whose sprite and destination come from its
    /// reference number. Every case ends with _objetoDestinoGO set, and Secuencia tweens it.
    /// </summary>
    private void Init(Sprite sprite, Item item, Transform playerTransform, RectTransform transformAseguir)
    {
        _playerTransf = playerTransform;

        Vector3 PosicionDestino = Vector3.zero;
        if (sprite != null)
        {
            _imagen.enabled = true;

            _imagen.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            _imagen.sprite = sprite;
            // Only these two sprite names have their own targets; every other explicit sprite
            // flies to itemsUI_TOP.
            if (sprite.name == "icon-29" )//llave chica
            {
                _objetoDestinoGO = GameObject.Find("llaveChicaUI");
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            } else if (sprite.name == "icon-30") //llave grande
            {
                _objetoDestinoGO = GameObject.Find("llaveGrandeUI");
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            }
            else
            {
                _objetoDestinoGO = GameObject.Find("itemsUI_TOP");
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            }
        }
        else if (item is Runa)
        {
            Runa runa = (Runa)item;
            _imagen.enabled = false;
            RunaConstructor.FactoryCrearRuna(_imagen.gameObject,runa._tipoDeRuna, runa._clase, runa._nivelDeRuna);
            _imagen.gameObject.GetComponentInChildren<Shadow>().enabled = false;
            _objetoDestinoGO = GameObject.Find("itemsUI_TOP");
            PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
        }
        else
        {
            _imagen.enabled = true;
            _imagen.sprite = item._imagen();
            _imagen.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

            // These two references fly to their own counter objects when those exist in the scene,
            // and otherwise fall back to itemsUI_TOP.
            if (item._referencia() == 600) //vida
            {
                if (GameObject.Find("PocionVidaCont") == null)
                {
                    _objetoDestinoGO = GameObject.Find("itemsUI_TOP");
                }
                else
                {
                    _objetoDestinoGO = GameObject.Find("PocionVidaCont");
                }
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            }
            else if (item._referencia() == 601) // mana
            {
                if (GameObject.Find("PocionManaCont") == null)
                {
                    _objetoDestinoGO = GameObject.Find("itemsUI_TOP");
                }
                else
                {
                    _objetoDestinoGO = GameObject.Find("PocionManaCont");
                }
                
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            }
            else
            {
                _objetoDestinoGO = GameObject.Find("itemsUI_TOP");
                PosicionDestino = _objetoDestinoGO.GetComponent<RectTransform>().position;
            }
        }
            

       // Starts at scale zero so the sequence grows the icon from nothing.
       _rectTransThis.localScale = new Vector3(0f, 0f, 0f);
        Secuencia(PosicionDestino);
        // The sound plays 1 second in, while the icon is still travelling, and destruction at 4
        // seconds leaves time for the roughly 1.75 second sequence to finish.
        Invoke("AudioFinal", 1f);
        Destroy(gameObject, 4f);
    }

    /// <summary>
    /// Resets the anchored offset before Posicionar moves the anchors, so the icon sits exactly on
    /// the anchor point.
    /// </summary>
    private void Start()
    {
        _rectTransThis.anchoredPosition = new Vector2(0f, 0f);

        Posicionar();
    }


    /// <summary>
    /// Scaling runs 0.4 + 0.4 + 0.7 = 1.5 seconds. The move is inserted at time 0 with 1.5 − 0.1 =
    /// 1.4 seconds, so it arrives just before the shrink ends. The punch (0.25 s) and the 0.001 s
    /// reset to scale 1 are then appended.
    /// </summary>
    private void Secuencia(Vector3 posicionDestino)
    {
        // Completes any punch still running from a previous popup, so the shared target is
        // returned to its end state before a new punch starts on it.
        DOTween.Kill("itemsUI_TOP", true);

        _secuencia = DOTween.Sequence();

        _secuencia.Append(transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.4f).SetEase(Ease.InCubic));
        _secuencia.Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack));
        _secuencia.Append(transform.DOScale(new Vector3(0f, 0f, 0f), 0.7f).SetEase(Ease.InQuad));

        _secuencia.Insert(0, transform.DOMove(posicionDestino, _secuencia.Duration(true) - 0.1f, false).SetEase(Ease.InExpo));
        // The id is what lets the next popup's Kill call find this punch.
        _secuencia.Append(_objetoDestinoGO.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.25f, 1, 1f).SetId("itemsUI_TOP"));
        _secuencia.Append(_objetoDestinoGO.transform.DOScale(1f, 0.001f));
 
    }

    /// <summary>
    /// Called by name through Invoke in Init.
    /// </summary>
    private void AudioFinal()
    {
        _audioFinal.Play();
    }

    /// <summary>
    /// Converts a point 2 world units above the player into viewport coordinates (0 to 1) and uses
    /// it for both anchors. Viewport (0.5, 0.5), for example, centres the icon on the parent. With
    /// no player transform, the icon keeps the zero local position set by the factory.
    /// </summary>
    private void Posicionar()
    {
        if (_playerTransf != null)
        {
            Vector3 worldPosition = new Vector3(_playerTransf.position.x, _playerTransf.position.y + 2f, _playerTransf.position.z);
            Vector2 newPosition = Camera.main.WorldToViewportPoint(worldPosition);
            _rectTransThis.anchorMin = newPosition;
            _rectTransThis.anchorMax = newPosition;
        }
    }
 }
