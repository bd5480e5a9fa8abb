// Stand-in for the Unity engine's scene (UnityEngine): objects, components and the host loop that
// calls the scripts. Not the engine and no renderer; written from the game's callers. Host is the
// stand-in's own: it lets time run (Start, Invoke, delayed Destroy, tweens) and clears the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the object with its children and components; every component field that referred
        // inside the original refers to its clone. Awake runs on the cloned scripts.
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<object, object> clones = new Dictionary<object, object>();
            GameObject copia = Clonar(original, clones);
            copia.name = original.name + "(Clone)";
            copia.transform._padre = null;
            foreach (Component componente in clones.Values.OfType<Component>())
            {
                for (Type tipo = componente.GetType(); tipo != typeof(Object); tipo = tipo.BaseType)
                {
                    foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object valor = campo.GetValue(componente);
                        if (valor != null && clones.TryGetValue(valor, out object clon))
                            campo.SetValue(componente, clon);
                    }
                }
            }
            foreach (MonoBehaviour script in clones.Values.OfType<MonoBehaviour>().ToList())
                script.Despertar();
            return copia;
        }

        private static GameObject Clonar(GameObject original, Dictionary<object, object> clones)
        {
            GameObject copia = (GameObject)original.MemberwiseClone();
            copia._componentes = new List<Component>();
            clones[original] = copia;
            GameObject._escena.Add(copia);
            foreach (Component componente in original._componentes)
            {
                // All fields are copied as they are, private ones too, and objects they hold, such
                // as lists, are shared with the original; Unity copies only serialized fields and
                // gives the clone its own serialized lists.
                Component clon = (Component)componente.MemberwiseClone();
                clon.gameObject = copia;
                if (clon is MonoBehaviour script) script._despierto = script._iniciado = false;
                if (clon is Transform transform) { transform._hijos = new List<Transform>(); copia.transform = transform; }
                copia._componentes.Add(clon);
                clones[componente] = clon;
            }
            foreach (Transform hijo in original.transform._hijos)
            {
                Transform clon = Clonar(hijo.gameObject, clones).transform;
                clon._padre = copia.transform;
                copia.transform._hijos.Add(clon);
            }
            return copia;
        }

        // The object goes after t seconds of host time, with its children.
        public static void Destroy(Object obj, float t = 0f)
        {
            // The cast throws for a component; Unity's Destroy also takes components, and with no
            // delay it destroys at the end of the frame rather than in the next host step.
            Host._destrucciones.Add((Host.time + t, (GameObject)obj));
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> _escena = new List<GameObject>();
        internal List<Component> _componentes = new List<Component>();
        internal bool _destruido;
        private bool _activo = true;

        public Transform transform;
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";

        // As the engine loads a scene: the components are there, no Awake runs.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type tipoTransform = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            foreach (Type tipo in components.Where(t => t != tipoTransform).Prepend(tipoTransform))
                Agregar((Component)Activator.CreateInstance(tipo));
            _escena.Add(this);
        }

        public bool activeSelf => _activo;

        internal bool activeInHierarchy => _activo && !_destruido && (transform._padre == null || transform._padre.gameObject.activeInHierarchy);

        public void SetActive(bool value) { _activo = value; }

        public static GameObject Find(string name)
        {
            // Only a whole-name match works here; Unity's Find also accepts a path with slashes.
            return _escena.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return _componentes.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform._hijos.Where(h => h.gameObject.activeSelf))
            {
                T encontrado = hijo.gameObject.GetComponentInChildren<T>();
                if (encontrado != null) return encontrado;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = Agregar(new T());
            (componente as MonoBehaviour)?.Despertar();
            return componente;
        }

        private T Agregar<T>(T componente) where T : Component
        {
            componente.gameObject = this;
            if (componente is Transform transform) this.transform = transform;
            _componentes.Add(componente);
            return componente;
        }

        // Calls that method, private ones too, on each script of the object: how the host delivers
        // trigger contacts and animation events.
        public void SendMessage(string methodName, object value = null)
        {
            // If no script has the method, nothing happens here; Unity by default logs an error
            // when there is no receiver.
            foreach (MonoBehaviour script in _componentes.OfType<MonoBehaviour>().ToList())
                script.Llamar(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _despierto, _iniciado;

        public void Invoke(string methodName, float time)
        {
            Host._invocaciones.Add((Host.time + time, this, methodName));
        }

        internal void Despertar()
        {
            _despierto = true;
            Llamar("Awake");
        }

        internal void Llamar(string metodo, object valor = null)
        {
            MethodInfo info = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            object[] argumentos = info.GetParameters().Length == 0 ? null : new[] { valor };
            info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
        }
    }

    public class Transform : Component
    {
        internal Transform _padre;
        internal List<Transform> _hijos = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, where a child's world
            // position goes through them.
            get { return _padre == null ? localPosition : _padre.position + localPosition; }
            set { localPosition = _padre == null ? value : value - _padre.position; }
        }

        // The world position stays, as in the engine.
        public void SetParent(Transform parent)
        {
            Vector3 posicion = position;
            _padre?._hijos.Remove(this);
            _padre = parent;
            _padre?._hijos.Add(this);
            position = posicion;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    // No sound is made: a source only knows whether it was told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true for good here; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class MeshRenderer : Behaviour { }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main => GameObject._escena.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        // Orthographic: the camera's view spans 0 to 1 on both axes, z is the distance in front.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            // This camera is always orthographic and unrotated, with a fixed aspect; a Unity
            // camera is perspective unless set otherwise, and its aspect comes from the screen.
            Vector3 relativa = position - transform.position;
            return new Vector3(relativa.x / (2f * orthographicSize * aspect) + 0.5f, relativa.y / (2f * orthographicSize) + 0.5f, relativa.z);
        }
    }

    // The host loop: the stand-in's own, for the start and the tests.
    public static class Host
    {
        private const float Paso = 0.02f;
        internal static float time { get; private set; }

        internal static List<(float cuando, MonoBehaviour script, string metodo)> _invocaciones = new List<(float, MonoBehaviour, string)>();
        internal static List<(float cuando, GameObject objeto)> _destrucciones = new List<(float, GameObject)>();

        // Lets the given seconds of host time run, a step at a time.
        public static void Step(float seconds)
        {
            float fin = time + seconds;
            while (time < fin)
            {
                foreach (MonoBehaviour script in GameObject._escena.Where(g => g.activeInHierarchy).SelectMany(g => g._componentes.OfType<MonoBehaviour>()).ToList())
                {
                    if (script._despierto && !script._iniciado && script.enabled)
                    {
                        script._iniciado = true;
                        script.Llamar("Start");
                    }
                }
                time = Math.Min(time + Paso, fin);
                foreach (var invocacion in _invocaciones.Where(i => i.cuando <= time).OrderBy(i => i.cuando).ToList())
                {
                    _invocaciones.Remove(invocacion);
                    if (!invocacion.script.gameObject._destruido) invocacion.script.Llamar(invocacion.metodo);
                }
                DG.Tweening.DOTween.Actualizar(time);
                foreach (var destruccion in _destrucciones.Where(d => d.cuando <= time).ToList())
                {
                    _destrucciones.Remove(destruccion);
                    Destruir(destruccion.objeto);
                }
            }
        }

        private static void Destruir(GameObject objeto)
        {
            objeto._destruido = true;
            GameObject._escena.Remove(objeto);
            objeto.transform._padre?._hijos.Remove(objeto.transform);
            foreach (Transform hijo in objeto.transform._hijos.ToList()) Destruir(hijo.gameObject);
        }

        // Clears the scene, the clock and what waits on it.
        public static void Reset()
        {
            GameObject._escena.Clear();
            _invocaciones.Clear();
            _destrucciones.Clear();
            DG.Tweening.DOTween._tweens.Clear();
            time = 0f;
        }
    }
}
