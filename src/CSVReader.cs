using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localisation table read from Resources/Localizacion.csv: a header line, then one key and its
/// text a line, split at the first comma so the text may hold commas.
/// </summary>
public class CSVReader
{
    public static Dictionary<string, string> _localizacion = LeerLocalizacion();

    private static Dictionary<string, string> LeerLocalizacion()
    {
        Dictionary<string, string> textos = new Dictionary<string, string>();
        string[] lineas = Resources.Load<TextAsset>("Localizacion").text.Split('\n');
        for (int i = 1; i < lineas.Length; i++)
        {
            int coma = lineas[i].IndexOf(',');
            if (coma > 0)
            {
                textos[lineas[i].Substring(0, coma)] = lineas[i].Substring(coma + 1).Trim();
            }
        }
        return textos;
    }
}
