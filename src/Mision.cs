/*
 * A serializable mission known only by its reference number.
 */
using System;

[Serializable]
public class Mision
{
    public int _referencia;

    public Mision(int referencia)
    {
        _referencia = referencia;
    }
}
