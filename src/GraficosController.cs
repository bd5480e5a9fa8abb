/*
 * Publishes itself as _instanceRef on Awake and loads sprites by name from Resources.
 */
using UnityEngine;

public class GraficosController : MonoBehaviour
{
    public static GraficosController _instanceRef = null;

    void Awake()
    {
        _instanceRef = this;
    }

    public Sprite GetSprite(string nombre)
    {
        return Resources.Load<Sprite>(nombre);
    }
}
