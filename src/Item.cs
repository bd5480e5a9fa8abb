using UnityEngine;

/// <summary>
/// What every item of the inventory answers: runes, potions and hero tokens.
/// </summary>
public interface Item
{
    Item Copia();
    int _referencia();
    Sprite _imagen();
    int _cantidad();
    // Replaces the count.
    void _SetCantidad(int cantidad);
    string _descripcion();
    string _nombre();
}
