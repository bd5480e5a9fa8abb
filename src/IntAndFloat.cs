/*
 * Serializable pair; DatosDeUsuario returns levels gained and leftover experience in it.
 */
using System;

[Serializable]
public class IntAndFloat
{
    public int _int;
    public float _float;

    public IntAndFloat(int entero, float flotante)
    {
        _int = entero;
        _float = flotante;
    }
}
