/*
 * A level's saved state: name, unlocked flag and best star count, 0 to 3.
 */
using System;

[Serializable]
public class Nivel
{
    public string _nombre;
    public bool _desbloqueado;
    public int _estrellas;

    public Nivel(string nombre, bool desbloqueado)
    {
        _nombre = nombre;
        _desbloqueado = desbloqueado;
    }
}
