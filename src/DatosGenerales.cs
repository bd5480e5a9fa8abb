/*
 * On the first call to GetInstanceCustom, builds one catalogue of items keyed by reference: one
 * hero token per hero, six runes that are also kept in order in RunasTotales, and five potions.
 * Lookups return item.Copia(), or null for an unknown reference. The typed getters cast with as,
 * so a reference belonging to another kind of item also gives null. RunasTotales holds the stored
 * rune objects themselves, not copies.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's catalogue: every item by its reference. Hero tokens 1-5, runes from 21, potions
/// 600-604. Callers get copies, so the catalogue itself never changes.
/// </summary>
public class DatosGenerales
{
    private static DatosGenerales _instance = null;

    private Dictionary<int, Item> _items = new Dictionary<int, Item>();

    public List<Runa> RunasTotales = new List<Runa>();

    public static DatosGenerales GetInstanceCustom()
    {
        if (_instance == null)
        {
            _instance = new DatosGenerales();
        }
        return _instance;
    }

    private DatosGenerales()
    {
        foreach (Constantes.TIPO_HEROE heroe in Enum.GetValues(typeof(Constantes.TIPO_HEROE)))
        {
            // Token reference is the enum position plus one, Helset 1 to Eteria 5;
            // GetTokensCoincidentesConTipoDeHeroe uses the same formula to find them.
            AddItem(new TokenHeroe((int)heroe + 1, heroe, "fragmento_" + heroe, 1));
        }

        RunasTotales.Add(new Runa(21, 0, 0, Constantes.CLASE_RUNA.Comun, Constantes.TIPO_ELEMENTO.Fuego, "runa_Fuego_Comun", "Runa de Fuego", 1));
        RunasTotales.Add(new Runa(22, 0, 0, Constantes.CLASE_RUNA.Comun, Constantes.TIPO_ELEMENTO.Agua, "runa_Agua_Comun", "Runa de Agua", 1));
        RunasTotales.Add(new Runa(23, 0, 0, Constantes.CLASE_RUNA.Comun, Constantes.TIPO_ELEMENTO.Tierra, "runa_Tierra_Comun", "Runa de Tierra", 1));
        RunasTotales.Add(new Runa(24, 0, 0, Constantes.CLASE_RUNA.Comun, Constantes.TIPO_ELEMENTO.Aire, "runa_Aire_Comun", "Runa de Aire", 1));
        RunasTotales.Add(new Runa(25, 21, 3, Constantes.CLASE_RUNA.Rara, Constantes.TIPO_ELEMENTO.Fuego, "runa_Fuego_Rara", "Gran Runa de Fuego", 2, false, 300));
        RunasTotales.Add(new Runa(26, 25, 3, Constantes.CLASE_RUNA.Epica, Constantes.TIPO_ELEMENTO.Fuego, "runa_Fuego_Epica", "Runa Suprema de Fuego", 3, false, 900));
        foreach (Runa runa in RunasTotales)
        {
            AddItem(runa);
        }

        AddItem(new Pocion(600, Constantes.TIPO_POCION.Vida, "pocion_vida", 0));
        AddItem(new Pocion(601, Constantes.TIPO_POCION.Mana, "pocion_mana", 0));
        AddItem(new Pocion(602, Constantes.TIPO_POCION.Experiencia_1, "tienda_tomo_menor", 0));
        AddItem(new Pocion(603, Constantes.TIPO_POCION.Experiencia_2, "tienda_tomo_superior", 0));
        AddItem(new Pocion(604, Constantes.TIPO_POCION.Experiencia_3, "tienda_tomo_magnifico", 0));
    }

    private void AddItem(Item item)
    {
        // Dictionary.Add throws on a repeated key, so references must be unique across tokens,
        // runes and potions.
        _items.Add(item._referencia(), item);
    }

    //Una copia del item, o null si la referencia no existe
    public Item GetCopiaDeItemDeDiccionario(int referencia)
    {
        Item item;
        return _items.TryGetValue(referencia, out item) ? item.Copia() : null;
    }

    public Runa GetCopiaDeRunaDeDiccionario(int referencia)
    {
        // A reference of another kind, such as the potion 600, gives null here.
        return GetCopiaDeItemDeDiccionario(referencia) as Runa;
    }

    public Pocion GetCopiaDePocion(int referencia)
    {
        return GetCopiaDeItemDeDiccionario(referencia) as Pocion;
    }

    public TokenHeroe GetTokensCoincidentesConTipoDeHeroe(Constantes.TIPO_HEROE tipo)
    {
        return GetCopiaDeItemDeDiccionario((int)tipo + 1) as TokenHeroe;
    }
}
