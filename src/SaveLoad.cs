using System.IO;
using UnityEngine;

/// <summary>
/// The player's data as JSON under Application.persistentDataPath.
/// </summary>
public static class SaveLoad
{
    public static void SaveV2(DatosDeUsuario datos, string nombre)
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, nombre), JsonUtility.ToJson(datos));
    }

    //null si no hay nada guardado con ese nombre
    public static DatosDeUsuario LoadV2(string nombre)
    {
        string ruta = Path.Combine(Application.persistentDataPath, nombre);
        if (!File.Exists(ruta))
        {
            return null;
        }
        return JsonUtility.FromJson<DatosDeUsuario>(File.ReadAllText(ruta));
    }
}
