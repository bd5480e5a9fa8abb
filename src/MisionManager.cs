/*
 * Keeps one shared list of five missions, references 1 to 5, built on the first GetInstanceCustom.
 * GetMisionAleatoria returns one of those same objects at random, while GetMisionEspecial makes a
 * new mission with reference 100 on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class MisionManager
{
    private static MisionManager _instance = null;

    private const int REFERENCIA_MISION_ESPECIAL = 100;

    private List<Mision> _misiones = new List<Mision>();

    public static MisionManager GetInstanceCustom()
    {
        if (_instance == null)
        {
            _instance = new MisionManager();
        }
        return _instance;
    }

    private MisionManager()
    {
        for (int i = 1; i <= 5; i++)
        {
            _misiones.Add(new Mision(i));
        }
    }

    public Mision GetMisionAleatoria()
    {
        return _misiones[Random.Range(0, _misiones.Count)];
    }

    public Mision GetMisionEspecial()
    {
        return new Mision(REFERENCIA_MISION_ESPECIAL);
    }
}
