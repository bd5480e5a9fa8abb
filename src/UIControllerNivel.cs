using UnityEngine;

/// <summary>
/// The level's canvas: makes the reward icons that fly to their counters.
/// </summary>
public class UIControllerNivel : MonoBehaviour
{
    public static UIControllerNivel _instanceRef = null;

    public GameObject _spritePremioPrefab;

    void Awake()
    {
        _instanceRef = this;
    }

    public void CrearSpritePremio(Sprite sprite, Item item, Transform player)
    {
        SpritePremioCanvas.FactoryCrearPanel(_spritePremioPrefab, sprite, item, player, gameObject);
    }
}
