/*
 * Defines a serializable potion item for the inventory and exposes it through the Item interface.
 * Identity is the reference number alone, which Equals and GetHashCode both use. The potion type
 * sets the experience value the item grants. The sprite is not stored but looked up by name
 * through GraficosController whenever the Item interface asks for it. Copies are rebuilt through
 * the constructor, and the fields it does not take are copied by hand afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class Pocion: Item
{
    [SerializeField]
    public int _referencia;

    [SerializeField]
    public Constantes.TIPO_POCION _tipoPocion;

    [SerializeField]
    public int _cantidad;

    [NonSerialized]
    public Sprite _imagen;

    [SerializeField]
    public string _nombreSprite = string.Empty;

    /// <summary>
    /// These fields are not written by serialization, so a deserialized potion gets them only from
    /// these initializers; the constructor and both copy methods set them explicitly.
    /// </summary>
    [NonSerialized]
    public float _porcentajeCuracionVida = 0.75f;
    [NonSerialized]
    public float _porcentajeCuracionMana = 0.75f;
    [NonSerialized]
    public string _descripcion = string.Empty;
    [NonSerialized]
    public string _nombre = string.Empty;
    /// <summary>
    /// Maps the potion type to fixed points: Experiencia_1 gives 50, Experiencia_2 gives 100 and
    /// Experiencia_3 gives 250. Any other type falls to the default and gives 30, and the int is
    /// widened to float on return.
    /// </summary>
    public float PuntosDeExperiencia
    {
        get
        {
            int puntosExperiencia = 0;
            switch (_tipoPocion)
            {
                case Constantes.TIPO_POCION.Experiencia_1:
                    puntosExperiencia = 50;
                    break;
                case Constantes.TIPO_POCION.Experiencia_2:
                    puntosExperiencia = 100;
                    break;
                case Constantes.TIPO_POCION.Experiencia_3:
                    puntosExperiencia = 250;
                    break;
                default: puntosExperiencia =30; break;
            }
            return puntosExperiencia;
        }
    }

    /// <summary>
    /// Leaves _nombre and _descripcion empty; callers fill them afterwards, as Copia does.
    /// </summary>
    public Pocion (int referencia, Constantes.TIPO_POCION tipo, string nombreSprite, int cantidad)
    {
        _porcentajeCuracionVida = 0.75f;
        _porcentajeCuracionMana = 0.75f;

        _referencia = referencia;
        _tipoPocion = tipo;
        _nombreSprite = nombreSprite;
        _cantidad = cantidad;
         Init();
    }

    private void Init()
    {
        if (_nombreSprite != null && _nombreSprite != string.Empty)
        {
        }
    }

    /// <summary>
    /// Quantity, type and sprite are ignored, so two stacks with the same _referencia but different
    /// _cantidad compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        else
        {
            Pocion p = (Pocion)obj;
            return (_referencia == p._referencia);
        }

    }

    /// <summary>
    /// Hashes only _referencia, the one field Equals compares, so equal potions land in the same
    /// bucket.
    /// </summary>
    public override int GetHashCode()
    {
        return _referencia.GetHashCode();
    }

    public override string ToString()
    {
        return string.Format("Point({0}, {1})", _referencia, _tipoPocion.ToString());
    }

    /// <summary>
    /// The constructor takes only reference, type, sprite name and quantity, so the healing
    /// percentages, name and description are copied after it; _imagen is not copied and is resolved
    /// again on demand.
    /// </summary>
    public Pocion Copia()
    {
        Pocion PocionCopia = new Pocion (_referencia, _tipoPocion, _nombreSprite, _cantidad);
        PocionCopia._porcentajeCuracionVida = this._porcentajeCuracionVida;
        PocionCopia._porcentajeCuracionMana = this._porcentajeCuracionMana;
        PocionCopia._nombre = this._nombre;
        PocionCopia._descripcion = _descripcion;
        return PocionCopia;
    }

    /// <summary>
    /// Builds the same copy as Copia for callers that only hold an Item.
    /// </summary>
    Item Item.Copia()
    {
        Pocion PocionCopia = new Pocion(_referencia, _tipoPocion, _nombreSprite, _cantidad);
        PocionCopia._porcentajeCuracionVida = this._porcentajeCuracionVida;
        PocionCopia._porcentajeCuracionMana = this._porcentajeCuracionMana;
        PocionCopia._nombre = this._nombre;
        PocionCopia._descripcion = _descripcion;
        return PocionCopia;
    }
   int Item._referencia()
    {
        return _referencia;
    }

    /// <summary>
    /// Every call performs a fresh sprite lookup by _nombreSprite and caches the result in _imagen
    /// before returning it.
    /// </summary>
    Sprite Item._imagen()
    {
        _imagen = GraficosController._instanceRef.GetSprite(_nombreSprite);
        return _imagen;
    }

    int Item._cantidad()
    {
        return _cantidad;
    }

    /// <summary>
    /// Overwrites the count directly, with no clamping.
    /// </summary>
    void Item._SetCantidad(int cantidad)
    {
        _cantidad = cantidad;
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
