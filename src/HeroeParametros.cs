/*
 * One hero's saved state: name, unlocked flag, ascension, level from 1, and experience toward the
 * next level.
 */
using System;

[Serializable]
public class HeroeParametros
{
    public string _nombre;
    public bool _desbloqueado;
    public int _ascension = 0;
    public int _nivel = 1;
    public int _experiencia = 0;

    public HeroeParametros(string nombre, bool desbloqueado)
    {
        _nombre = nombre;
        _desbloqueado = desbloqueado;
    }
}
