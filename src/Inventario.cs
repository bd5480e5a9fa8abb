using System;
using System.Collections.Generic;

/// <summary>
/// The player's runes, hero tokens and potions, each with its count.
/// </summary>
[Serializable]
public class Inventario
{
    public List<Runa> _runas = new List<Runa>();
    public List<TokenHeroe> _tokens = new List<TokenHeroe>();
    public List<Pocion> _pociones = new List<Pocion>();

    public List<Runa> GetListaRunas()
    {
        return _runas;
    }

    public void AddPocionYCantidad(Pocion pocion, int cantidad)
    {
        AddItemYCantidad(_pociones, pocion.Copia(), cantidad);
    }

    //Si ya hay uno igual, su cantidad crece; si no, el item entra con esa cantidad
    public static void AddItemYCantidad<T>(List<T> lista, T item, int cantidad) where T : Item
    {
        int indice = lista.IndexOf(item);
        if (indice < 0)
        {
            item._SetCantidad(0);
            lista.Add(item);
            indice = lista.Count - 1;
        }
        lista[indice]._SetCantidad(lista[indice]._cantidad() + cantidad);
    }

    //La cantidad baja, nunca por debajo de 0
    public static void BorrarItemPorCantidad<T>(List<T> lista, T item, int cantidad) where T : Item
    {
        int indice = lista.IndexOf(item);
        if (indice >= 0)
        {
            lista[indice]._SetCantidad(Math.Max(0, lista[indice]._cantidad() - cantidad));
        }
    }
}
