using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds a level's objects as its scene would hold them, lets time run and
/// delivers the player's touches to the keys.
/// </summary>
public class NivelDeEjemplo
{
    public GameObject _player, _llaveChica, _llaveGrande;

    public static NivelDeEjemplo Construir()
    {
        GameObject camara = new GameObject("Main Camera", typeof(Camera));
        camara.tag = "MainCamera";
        camara.transform.position = new Vector3(0f, 0f, -10f);
        new GameObject("GraficosController").AddComponent<GraficosController>();
        new GameObject("DatosController").AddComponent<DatosController>();

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        // These names matter: Recoger finds a counter by name to print its position.
        Contador("itemsUI_TOP", canvas, new Vector3(0f, 500f, 0f));
        Contador("llaveChicaUI", canvas, new Vector3(-800f, 500f, 0f));
        Contador("llaveGrandeUI", canvas, new Vector3(-700f, 500f, 0f));

        // The reward icon prefab, with its fields set as the prefab holds them.
        GameObject prefab = new GameObject("SpritePremio", typeof(RectTransform), typeof(SpritePremioCanvas), typeof(AudioSource));
        GameObject imagen = new GameObject("Imagen", typeof(RectTransform), typeof(Image));
        imagen.transform.SetParent(prefab.transform);
        prefab.GetComponent<SpritePremioCanvas>()._imagen = imagen.GetComponent<Image>();
        prefab.GetComponent<SpritePremioCanvas>()._audioFinal = prefab.GetComponent<AudioSource>();
        canvas.AddComponent<UIControllerNivel>()._spritePremioPrefab = prefab;

        new GameObject("GameController").AddComponent<GameController>();

        NivelDeEjemplo nivel = new NivelDeEjemplo();
        nivel._player = new GameObject("Player", typeof(BoxCollider));
        nivel._player.tag = "Player";
        nivel._llaveChica = Llave("llave_chica_1", "icon-29", new Vector3(3f, 0f, 0f));
        nivel._llaveGrande = Llave("llave_grande_1", "icon-30", new Vector3(6f, 0f, 0f));
        return nivel;
    }

    private static void Contador(string nombre, GameObject canvas, Vector3 posicion)
    {
        GameObject contador = new GameObject(nombre, typeof(RectTransform));
        contador.transform.SetParent(canvas.transform);
        contador.transform.position = posicion;
    }

    private static GameObject Llave(string nombre, string icono, Vector3 posicion)
    {
        // The listed components are there so the llave fields can be filled from them below; the
        // ParticleSystem on the key itself becomes _parIniciales.
        GameObject go = new GameObject(nombre, typeof(MeshRenderer), typeof(ParticleSystem), typeof(BoxCollider), typeof(Animator));
        go.transform.position = posicion;
        GameObject particulasFinales = new GameObject("ParticulasFinales", typeof(ParticleSystem));
        particulasFinales.transform.SetParent(go.transform);
        // Inactive, so GameObject.Find and GetComponentInChildren skip it until something
        // activates it.
        particulasFinales.SetActive(false);

        // AddComponent runs the key's Awake right away, before the fields below are set; Start
        // runs only at the next Host.Step, once they are.
        llave script = go.AddComponent<llave>();
        script._mesh = go.GetComponent<MeshRenderer>();
        script._parIniciales = go.GetComponent<ParticleSystem>();
        script._parFinalesGO = particulasFinales;
        script._collider = go.GetComponent<BoxCollider>();
        // This relies on the GraficosController created earlier in Construir; without it
        // _instanceRef is null here.
        script._imagen = GraficosController._instanceRef.GetSprite(icono);
        script._audioClip = Resources.Load<AudioClip>("Sonidos/llave");
        return go;
    }

    // The player walks into the key: the engine reports the trigger contact.
    public void Tocar(GameObject llave)
    {
        // The player is first placed on the key, as it would be at the moment of contact.
        _player.transform.position = llave.transform.position;
        // SendMessage calls OnTriggerEnter on each of the key's scripts, private methods too,
        // passing the player's BoxCollider.
        llave.SendMessage("OnTriggerEnter", _player.GetComponent<Collider>());
    }

    public static void Main()
    {
        NivelDeEjemplo nivel = Construir();
        // The first step runs Start on every awake script, keys and controllers included.
        Host.Step(0.5f);
        GameController gameController = GameObject.Find("GameController").GetComponent<GameController>();
        Console.WriteLine("Sesiones de juego: " + DatosController._instanceRef._datosDeUsuario.NumeroDeSesiones + ", héroe: " + DatosController._instanceRef.HeroeAJugar);

        nivel.Recoger(nivel._llaveChica, "llaveChicaUI");
        Console.WriteLine("  llaves chicas: " + gameController.LlaveChica + ", plateadas: " + gameController._numLlavesPlateadasConseguidas);
        Host.Step(2.5f);
        nivel.Recoger(nivel._llaveGrande, "llaveGrandeUI");
        Console.WriteLine("  llave grande: " + gameController.LlaveGrande);
        Host.Step(4f);

        // A key counts 1 while Find still sees it active in the scene, so 0 means both keys were
        // destroyed or deactivated.
        int quedan = (GameObject.Find("llave_chica_1") == null ? 0 : 1) + (GameObject.Find("llave_grande_1") == null ? 0 : 1);
        Console.WriteLine("Llaves que quedan en el nivel: " + quedan + ", iconos de premio: " + (GameObject.Find("SpritePremio(Clone)") == null ? 0 : 1));
    }

    private void Recoger(GameObject llave, string contador)
    {
        Tocar(llave);
        // The icon is looked up just after the touch, so it must be made during OnTriggerEnter; if
        // no active clone exists, Find returns null and reading transform throws.
        Transform icono = GameObject.Find("SpritePremio(Clone)").transform;
        // 1.5 s lets the icon's movement run before its position is printed.
        Host.Step(1.5f);
        Console.WriteLine(llave.name + " cogida: su icono llega a " + icono.position + ", " + contador + " está en " + GameObject.Find(contador).transform.position);
    }
}
