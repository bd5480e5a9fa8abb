/*
 * Holds the player's saved progress and answers queries and changes on it: levels and heroes by
 * name, inventory items and missions. On its first call, GetInstanceCustom makes one shared
 * instance for a new player, with ten levels named Nivel_1 to Nivel_10 of which only the first is
 * unlocked, and one entry per hero with only Helset unlocked; later calls return that same object.
 * Lookups use List.Find on names, so an unknown name yields null, and the methods that read a
 * field from the result then throw. Guardado writes the whole object as JSON through SaveLoad.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved data: levels, heroes, inventory, coins, gems and missions.
/// </summary>
[Serializable]
public class DatosDeUsuario
{
    public static DatosDeUsuario _instance = null;

    private const int NUMERO_DE_NIVELES = 10;

    public int _tipoDeControl;
    public string _heroeAJugar;
    public int NumeroDeSesiones;
    public int Coins;
    public int Gemas;
    public List<Nivel> Niveles = new List<Nivel>();
    public List<HeroeParametros> Heroes = new List<HeroeParametros>();
    public Inventario Inventario = new Inventario();
    public Mision _misionEnCursoEspecial;
    public List<Mision> _misionesEnCurso = new List<Mision>();

    //Un jugador nuevo: el primer nivel y Helset desbloqueados, nada en el inventario
    public static DatosDeUsuario GetInstanceCustom()
    {
        if (_instance == null)
        {
            _instance = new DatosDeUsuario();
            for (int i = 1; i <= NUMERO_DE_NIVELES; i++)
            {
                _instance.Niveles.Add(new Nivel("Nivel_" + i, i == 1));
            }
            foreach (Constantes.TIPO_HEROE heroe in Enum.GetValues(typeof(Constantes.TIPO_HEROE)))
            {
                // Hero names are the enum names, such as "Helset", and GetParametroDeHeroe matches
                // on exactly these strings.
                _instance.Heroes.Add(new HeroeParametros(heroe.ToString(), heroe == Constantes.TIPO_HEROE.Helset));
            }
            _instance._heroeAJugar = Constantes.TIPO_HEROE.Helset.ToString();
        }
        return _instance;
    }

    //Niveles
    public Nivel GetNivel(string name)
    {
        return Niveles.Find(n => n._nombre == name);
    }

    public bool ComprobarNivelDesbloqueado(string name)
    {
        return GetNivel(name)._desbloqueado;
    }

    //Una estrella por cada condicion cumplida; el nivel guarda su mejor resultado
    public void AddEstrellasANivel(string name, bool terminado, bool cofreUnicoCogido, bool todosEnemigos)
    {
        // Example: finished and all enemies beaten but no chest gives 2; Max keeps the best
        // result, so a later run worth 1 leaves 2.
        int estrellas = (terminado ? 1 : 0) + (cofreUnicoCogido ? 1 : 0) + (todosEnemigos ? 1 : 0);
        Nivel nivel = GetNivel(name);
        nivel._estrellas = Math.Max(nivel._estrellas, estrellas);
    }

    public void DesbloquearSiguienteNivel(string nivelAnterior)
    {
        // FindIndex gives -1 for an unknown name, so siguiente becomes 0 and Nivel_1 is unlocked;
        // after the last level siguiente equals Count and nothing changes.
        int siguiente = Niveles.FindIndex(n => n._nombre == nivelAnterior) + 1;
        if (siguiente < Niveles.Count)
        {
            Niveles[siguiente]._desbloqueado = true;
        }
    }

    public int UltimoNivelDesbloqueado
    {
        // This is a 1-based number: with Nivel_1 to Nivel_3 unlocked, the last index is 2 and the
        // result is 3; with none unlocked, -1 + 1 gives 0.
        get { return Niveles.FindLastIndex(n => n._desbloqueado) + 1; }
    }

    //Heroes
    public List<HeroeParametros> TodosLosHeroesDesbloqueados()
    {
        return Heroes.FindAll(h => h._desbloqueado);
    }

    public bool HeroeDesbloqueado(string nombreHeroe)
    {
        return GetParametroDeHeroe(nombreHeroe)._desbloqueado;
    }

    public HeroeParametros GetParametroDeHeroe(string nombreHeroe)
    {
        return Heroes.Find(h => h._nombre == nombreHeroe);
    }

    //Pasar el nivel n cuesta 100 x n de experiencia. Devuelve los niveles subidos y la experiencia que queda
    public IntAndFloat GetParVueltasExperienciaParaPanelHeroe(int experiencia, string nombreHeroe)
    {
        HeroeParametros heroe = GetParametroDeHeroe(nombreHeroe);
        int vueltas = 0;
        // The experience is added to the stored hero, so this call changes the saved data and does
        // not just compute a preview.
        heroe._experiencia += experiencia;
        // Example: a level 1 hero with 50 experience gains 260. 310 ≥ 100 leaves 210 at level 2;
        // 210 ≥ 200 leaves 10 at level 3; 10 < 300 stops, returning (2, 10). _nivel must be at
        // least 1, because at 0 the cost is 0 and the loop never ends.
        while (heroe._experiencia >= ExperienciaParaSubir(heroe))
        {
            heroe._experiencia -= ExperienciaParaSubir(heroe);
            heroe._nivel++;
            vueltas++;
        }
        return new IntAndFloat(vueltas, heroe._experiencia);
    }

    public float GetPorcentajeExperienciaActual(string nombreHeroe)
    {
        HeroeParametros heroe = GetParametroDeHeroe(nombreHeroe);
        // This is the fraction of the current level: 10 experience at level 3 gives 10 / 300 ≈
        // 0.033.
        return (float)heroe._experiencia / ExperienciaParaSubir(heroe);
    }

    private int ExperienciaParaSubir(HeroeParametros heroe)
    {
        return 100 * heroe._nivel;
    }

    //Runas
    public void AddRunaDeInventarioYCantidad(Runa runa, int cantidad)
    {
        Inventario.AddItemYCantidad(Inventario._runas, runa, cantidad);
    }

    public void BorrarRunaDeInventario(Runa runa, int cantidad)
    {
        Inventario.BorrarItemPorCantidad(Inventario._runas, runa, cantidad);
    }

    public List<Runa> GetRunasCoincidentesCon(Constantes.TIPO_ELEMENTO tipoRuna, int nivelRunaAceptable)
    {
        // Only runes of that element, whose level is at most nivelRunaAceptable, and whose count
        // is above zero.
        return Inventario._runas.FindAll(r => r._tipoDeRuna == tipoRuna && r._nivelDeRuna <= nivelRunaAceptable && r._cantidadEnInventario > 0);
    }

    //Tokens
    public void AddTokenDeInventario(TokenHeroe token)
    {
        // The token's own count is the amount added.
        AddTokenDeInventarioYCantidad(token, token.GetCantidad());
    }

    public void AddTokenDeInventarioYCantidad(TokenHeroe token, int cantidad)
    {
        Inventario.AddItemYCantidad(Inventario._tokens, token, cantidad);
    }

    public int GetTokensDeInventario(Constantes.TIPO_HEROE heroe)
    {
        TokenHeroe token = Inventario._tokens.Find(t => t._tipoTokenDeHEROE == heroe);
        // A hero with no token in the inventory gives 0.
        return token == null ? 0 : token.GetCantidad();
    }

    public void BorrarTokenDeInventarioPorCantidad(TokenHeroe token, int cantidad)
    {
        Inventario.BorrarItemPorCantidad(Inventario._tokens, token, cantidad);
    }

    //Misiones
    public void AddMisionEnCurso(Mision mision)
    {
        _misionesEnCurso.Add(mision);
    }

    public void AddMisionEnCursoEspecial(Mision mision)
    {
        // A new special mission replaces the previous one, while AddMisionEnCurso keeps appending,
        // duplicates included.
        _misionEnCursoEspecial = mision;
    }

    public void Guardado()
    {
        // JsonUtility writes the public instance fields under a fixed name in persistentDataPath;
        // the static _instance is not included.
        SaveLoad.SaveV2(this, "664582145ss.json");
    }
}
