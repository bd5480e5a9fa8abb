/*
 * Defines a serializable hero token item that holds a reference, a hero type and a private count.
 * Its display name and description are not stored. Each time they are read, they are looked up in
 * the _localizacion table brought in by the static CSVReader import, using keys chosen by hero
 * type. The count changes only through SumarCantidad, RestarCantidad and the Item setter. Equality
 * uses the reference alone, and the sprite is fetched by name from GraficosController.
 */
using System;
using UnityEngine;
using static CSVReader;

[Serializable]
public class TokenHeroe : Item
{
    [SerializeField]
    public int _referencia;

    [SerializeField]
    public Constantes.TIPO_HEROE _tipoTokenDeHEROE;

    public Sprite _imagen;

    /// <summary>
    /// Private, unlike the other fields, so outside code goes through SumarCantidad,
    /// RestarCantidad, GetCantidad or the Item methods.
    /// </summary>
    [SerializeField]
    private int _cantidad;

    [SerializeField]
    public string _nombreSprite = string.Empty;

    [SerializeField]
    public string _nombreHeroe = string.Empty;


    /// <summary>
    /// Performs a table lookup on every read, so the text follows the current contents of
    /// _localizacion. Any hero type not listed uses the Helset description key.
    /// </summary>
    public string _descripcion
    {
        get {
            string descripcion = string.Empty;
            switch (_tipoTokenDeHEROE)
            {
                case Constantes.TIPO_HEROE.Helset:
                    descripcion = _localizacion["FRAGMENTO_HELSET_DESCRIPCION"];
                    break;
                case Constantes.TIPO_HEROE.Geris:
                    descripcion = _localizacion["FRAGMENTO_GERIS_DESCRIPCION"];
                    break;
                case Constantes.TIPO_HEROE.Mondo:
                    descripcion = _localizacion["FRAGMENTO_MONDO_DESCRIPCION"];
                    break;
                case Constantes.TIPO_HEROE.Venon:
                    descripcion = _localizacion["FRAGMENTO_VENON_DESCRIPCION"];
                    break;
                case Constantes.TIPO_HEROE.Eteria:
                    descripcion = _localizacion["FRAGMENTO_ETERIA_DESCRIPCION"];
                    break;
                default:
                    descripcion = _localizacion["FRAGMENTO_HELSET_DESCRIPCION"];
                    break;
            }
            return descripcion;
        }
    }

    /// <summary>
    /// Works the same way as _descripcion but with the _TITULO keys; an unlisted type also falls
    /// back to Helset.
    /// </summary>
    public string _nombre
    {
        get {
            string nombre = string.Empty;
            switch (_tipoTokenDeHEROE)
            {
                case Constantes.TIPO_HEROE.Helset:
                    nombre = _localizacion["FRAGMENTO_HELSET_TITULO"];
                    break;
                case Constantes.TIPO_HEROE.Geris:
                    nombre = _localizacion["FRAGMENTO_GERIS_TITULO"];
                    break;
                case Constantes.TIPO_HEROE.Mondo:
                    nombre = _localizacion["FRAGMENTO_MONDO_TITULO"];
                    break;
                case Constantes.TIPO_HEROE.Venon:
                    nombre = _localizacion["FRAGMENTO_VENON_TITULO"];
                    break;
                case Constantes.TIPO_HEROE.Eteria:
                    nombre = _localizacion["FRAGMENTO_ETERIA_TITULO"];
                    break;
                default:
                    nombre = _localizacion["FRAGMENTO_HELSET_TITULO"];
                    break;
            }
            return nombre;
        }
    }

    /// <summary>
    /// _nombreHeroe is the enum member's name, such as "Geris" for TIPO_HEROE.Geris; it is kept
    /// separate from the localized _nombre.
    /// </summary>
    public TokenHeroe (int referencia, Constantes.TIPO_HEROE tipo, string nombreSprite, int cantidad)
    {
        _referencia = referencia;
        _tipoTokenDeHEROE = tipo;
        _nombreSprite = nombreSprite;
        _cantidad = cantidad;
        _nombreHeroe = tipo.ToString();
        Init();
    }

    private void Init()
    {
        if (_nombreSprite != null && _nombreSprite != string.Empty)
        {
        }
    }

    /// <summary>
    /// Adds without any bound, so the count can exceed any limit or overflow int.
    /// </summary>
    public void SumarCantidad(int cantidad)
    {
        _cantidad += cantidad;
    }

    /// <summary>
    /// Subtracts without clamping, so subtracting 5 from a count of 3 leaves −2.
    /// </summary>
    public void RestarCantidad(int cantidad)
    {
        _cantidad -= cantidad;
    }

    public int GetCantidad()
    {
        return _cantidad;
    }

    /// <summary>
    /// Only _referencia is compared, so tokens with different counts or sprite names are equal if
    /// their references match.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        else
        {
            TokenHeroe p = (TokenHeroe)obj;
            return (_referencia == p._referencia);
        }

    }

    public override int GetHashCode()
    {
        return _referencia.GetHashCode();
    }

    public override string ToString()
    {
        return string.Format("Point({0}, {1})", _referencia, _tipoTokenDeHEROE.ToString());
    }

    /// <summary>
    /// The copy gets reference, type, sprite name and count; the name and description need no
    /// copying because they are derived from the type, and _imagen is looked up again later.
    /// </summary>
    public TokenHeroe Copia()
    {
        TokenHeroe tokenCopia = new TokenHeroe(_referencia, _tipoTokenDeHEROE, _nombreSprite, _cantidad);
        return tokenCopia;
    }
    /// <summary>
    /// Does the same as Item._imagen: a fresh lookup by _nombreSprite, cached in _imagen.
    /// </summary>
    public Sprite GetSprite()
    {
        _imagen = GraficosController._instanceRef.GetSprite(_nombreSprite);
        return _imagen;
    }

    Item Item.Copia()
    {
        TokenHeroe tokenCopia = new TokenHeroe(_referencia, _tipoTokenDeHEROE, _nombreSprite, _cantidad);
        return tokenCopia;
    }

    int Item._referencia()
    {
        return _referencia;
    }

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
    /// Replaces the count outright, bypassing the add and subtract methods.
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
