using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the engine would: an empty scene, a fresh save folder, the game's singletons gone.
public static class Escena
{
    public static void Limpiar()
    {
        Host.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        DatosController._instanceRef = null;
        DatosDeUsuario._instance = null;
        PanelMain._instanceRef = null;
    }

    // A new session on the save folder that is there.
    public static DatosController Sesion()
    {
        DatosController._instanceRef = null;
        DatosDeUsuario._instance = null;
        DatosController datos = new GameObject("DatosController").AddComponent<DatosController>();
        Host.Step(0.02f);
        return datos;
    }

    public static DatosController Nueva()
    {
        Limpiar();
        new GameObject("GraficosController").AddComponent<GraficosController>();
        return Sesion();
    }
}
