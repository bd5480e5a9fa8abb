/*
 * Defines a rune item with a class, an element type, a level, a coin price, an inventory count and
 * a set of stat bonuses. Equality and hashing are based on the name plus the element type, not the
 * reference number. The stat fields are not constructor parameters, so they start at zero and are
 * set afterwards, and both copy methods carry them over one by one. Through the Item interface,
 * the quantity maps to _cantidadEnInventario and the sprite is fetched by name from
 * GraficosController.
 */
using UnityEngine;
using UnityEngine.UI;

public class Runa: Item
{
    public int _referencia;
    public Constantes.CLASE_RUNA _clase;
    public Constantes.TIPO_ELEMENTO _tipoDeRuna;
    public string _nombreSprite;
    public bool _usada;
    public Sprite _imagen;
    public int _precioCoins = 100;
    public int _nivelDeRuna = 0;

    /// <summary>
    /// The stat bonuses all default to 0 and are set only by direct assignment after construction;
    /// Copia copies each of them.
    /// </summary>
    public float Vida = 0;
    public float _mana = 0;
    public float _damageFisico = 0;
    public float _damageMagico = 0;
    public float _damageCritico = 0;
    public float _probabilidadCritico = 0;
    public float _roboDeVida = 0;
    public float _bloqueo = 0;
    public float _velocidad = 0;
    public float _defensaMagica = 0;
    public float _defensaFisica = 0;

    public string _nombre = string.Empty;
    public string _descripcion = string.Empty;
    public int _cantidadEnInventario;
    /// <summary>
    /// Stored from the constructor and passed into every copy; this class never reads them for
    /// anything else.
    /// </summary>
    public int _seFabricaAPartirDeReferencia = 0;
    public int _seFabricaAPartirDeCantidad = 0;

    /// <summary>
    /// Leaves every field at its initializer: zero stats and level, a price of 100, an empty name
    /// and description, and a null sprite name.
    /// </summary>
    public Runa()
    {
        Init();
    }

    /// <summary>
    /// The trailing parameters are optional: an empty name, level 0, unused, a price of 100, no
    /// sprite and 0 in the inventory apply when they are omitted.
    /// </summary>
    public Runa(int referencia, int seFabricaDeRef, int seFabricaDeCantidad, Constantes.CLASE_RUNA clase, Constantes.TIPO_ELEMENTO tipoDeRuna, string nombreSprite, string nombre = "", int nivelRuna = 0, bool usada = false, int precio = 100, Sprite imagen = null, int cantidadEnInventario = 0)
    {
        _referencia = referencia;
        _seFabricaAPartirDeReferencia = seFabricaDeRef;
        _seFabricaAPartirDeCantidad = seFabricaDeCantidad;
        _clase = clase;
        _tipoDeRuna = tipoDeRuna;
        _nombreSprite = nombreSprite;
        _usada = usada;
        _nombre = nombre;
        _precioCoins = precio;
        _imagen = imagen;
        _nivelDeRuna = nivelRuna;
        _cantidadEnInventario = cantidadEnInventario; 
    }

    private void Init()
    {
    }

    /// <summary>
    /// Two runes match when the text of their names followed by their element names is the same;
    /// reference, class, level and price are ignored, so a level 0 and a level 3 rune with the same
    /// name and element count as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        else
        {
            Runa p = (Runa)obj;
            return (_nombre+_tipoDeRuna.ToString() == p._nombre + p._tipoDeRuna.ToString());
        }

    }

    /// <summary>
    /// Combines with XOR the hashes of the same two fields Equals compares, so runes that compare
    /// equal get the same hash.
    /// </summary>
    public override int GetHashCode()
    {
        return _nombre.GetHashCode()^_tipoDeRuna.GetHashCode();
    }

    public override string ToString()
    {
        return string.Format("Point({0}, {1})", _nombre, _tipoDeRuna.ToString());
    }

    /// <summary>
    /// Passes 0 as the inventory count, so a copy always starts with none in the inventory. The
    /// stats and description are not constructor parameters and are copied after it.
    /// </summary>
    public Runa Copia()
    {
        Runa RunaCopia = new Runa(_referencia, _seFabricaAPartirDeReferencia, _seFabricaAPartirDeCantidad, _clase, _tipoDeRuna, _nombreSprite,
            _nombre, _nivelDeRuna, _usada, _precioCoins, _imagen, 0);
        RunaCopia.Vida = this.Vida;
        RunaCopia._mana = this._mana;
        RunaCopia._damageFisico = this._damageFisico;
        RunaCopia._damageMagico = this._damageMagico;
        RunaCopia._damageCritico = this._damageCritico;
        RunaCopia._probabilidadCritico = this._probabilidadCritico;
        RunaCopia._roboDeVida = this._roboDeVida;
        RunaCopia._bloqueo = this._bloqueo;
        RunaCopia._velocidad = this._velocidad;
        RunaCopia._defensaMagica = this._defensaMagica;
        RunaCopia._defensaFisica = this._defensaFisica;
        RunaCopia._descripcion = this._descripcion;
        return RunaCopia;
    }
    /// <summary>
    /// Builds the same copy as Copia, including the zero inventory count, for callers that only
    /// hold an Item.
    /// </summary>
    Item Item.Copia()
    {
        Runa RunaCopia = new Runa(_referencia, _seFabricaAPartirDeReferencia, _seFabricaAPartirDeCantidad, _clase, _tipoDeRuna, _nombreSprite,
         _nombre, _nivelDeRuna, _usada, _precioCoins, _imagen, 0);
        RunaCopia.Vida = this.Vida;
        RunaCopia._mana = this._mana;
        RunaCopia._damageFisico = this._damageFisico;
        RunaCopia._damageMagico = this._damageMagico;
        RunaCopia._damageCritico = this._damageCritico;
        RunaCopia._probabilidadCritico = this._probabilidadCritico;
        RunaCopia._roboDeVida = this._roboDeVida;
        RunaCopia._bloqueo = this._bloqueo;
        RunaCopia._velocidad = this._velocidad;
        RunaCopia._defensaMagica = this._defensaMagica;
        RunaCopia._defensaFisica = this._defensaFisica;
        RunaCopia._descripcion = this._descripcion;
        return RunaCopia;
    }

    int Item._referencia()
    {
        return _referencia;
    }

    /// <summary>
    /// Replaces any sprite given to the constructor with a fresh lookup by _nombreSprite on every
    /// call.
    /// </summary>
    Sprite Item._imagen()
    {
        _imagen = GraficosController._instanceRef.GetSprite(_nombreSprite);
        return _imagen;
    }

    /// <summary>
    /// The Item quantity of a rune is its inventory count, and _SetCantidad below writes the same
    /// field.
    /// </summary>
    int Item._cantidad()
    {
        return _cantidadEnInventario;
    }

    void Item._SetCantidad(int cantidad)
    {
        _cantidadEnInventario = cantidad;
    }

    string Item._descripcion()
    {
        return _descripcion;
    }

    string Item._nombre()
    {
        return _nombre;
    }
}
