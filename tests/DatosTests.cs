/*
 * Exercises DatosController, which holds both the player's save and the item catalogue. Each test
 * starts from Escena.Nueva, which gives a fresh save folder, clears the singletons and boots one
 * session. LoGuardadoVuelveEnLaSesionSiguiente then calls Escena.Sesion to boot a second session
 * on the same folder, so its checks read values that went through SaveDatosDeUsuario and a freshly
 * built DatosDeUsuario. The other tests cover level stars and unlocking, hero choice and
 * experience, rune, fragment and potion stacks, currency floors, sprite names, debug missions, and
 * item equality and copies.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Constantes;

// Jobs 1-12: the player's data and the catalogue, through DatosController.
public class DatosTests
{
    [Fact]
    public void UnJugadorNuevoEmpiezaSuPrimeraSesion()
    {
        DatosController datos = Escena.Nueva();

        // A first boot already counts as session 1, and the control type defaults to 2, the value
        // that GetRutaHeroePrefab maps to the HeroesCharacter path.
        Assert.Equal(1, datos._datosDeUsuario.NumeroDeSesiones);
        Assert.Equal(2, datos._datosDeUsuario._tipoDeControl);
        Assert.Equal("Helset", datos.HeroeAJugar);
        Assert.Equal(new[] { "Helset" }, datos.TodosLosHeroesDesbloqueados().Select(h => h._nombre));
        Assert.Equal(1, datos.UltimoNivelDesbloqueado());
        Assert.Equal(0, datos.GetCoinsInventatio());
        Assert.Empty(datos._datosDeUsuario.Inventario.GetListaRunas());
        Assert.Equal(100, datos._datosDeUsuario._misionEnCursoEspecial._referencia);
    }

    [Fact]
    public void LoGuardadoVuelveEnLaSesionSiguiente()
    {
        DatosController datos = Escena.Nueva();
        datos.SumarCoinsACoinsInventario(120);
        datos.SumarGemasAInventario(7);
        // Two of the three flags are true, so the level gets two stars, and the reload must keep
        // them.
        datos.AddEstrellasANivel("Nivel_1", true, true, false);
        datos.DesbloquearSiguienteNivel("Nivel_1");
        // 150 experience at level 1: 100 takes Helset to level 2, and the remaining 50 must
        // survive the reload.
        datos.ActualizarNivelHeroe(150, "Helset");
        // Rune 22 comes back below as the level-1 water rune, holding 3.
        datos.AddItemsAlInventarioYCantidad(datos.GetCopiaDeRuna(22), 3);
        datos.AddItemsAlInventarioYCantidad(datos.GettokenDatosGenerales(TIPO_HEROE.Mondo), 4);
        datos.AddItemsAlInventarioYCantidad(datos.GetCopiaDePocion(601), 2);
        datos.PopularMisionesDebugueo();
        datos._datosDeUsuario._misionEnCursoEspecial = new Mision(3);
        // The reload is expected to report 2, the default, not this saved 1.
        datos._datosDeUsuario._tipoDeControl = 1;
        datos.SaveDatosDeUsuario();

        // Sesion drops both singletons before booting, so the checks below read a DatosDeUsuario
        // built by the new session, as NotSame confirms.
        DatosController cargado = Escena.Sesion();

        Assert.NotSame(datos._datosDeUsuario, cargado._datosDeUsuario);
        // Each boot adds one to the session count.
        Assert.Equal(2, cargado._datosDeUsuario.NumeroDeSesiones);
        Assert.Equal(2, cargado._datosDeUsuario._tipoDeControl);
        Assert.Equal(120, cargado.GetCoinsInventatio());
        Assert.Equal(7, cargado.GetGemasInventatio());
        Assert.Equal(2, cargado.GetNivel("Nivel_1")._estrellas);
        Assert.Equal(2, cargado.UltimoNivelDesbloqueado());
        Assert.Equal(2, cargado.GetParametroDeHeroe()._nivel);
        Assert.Equal(50, cargado.GetParametroDeHeroe()._experiencia);
        Assert.Equal(3, cargado.GetRunasCoincidentesConInventario(TIPO_ELEMENTO.Agua, 1).Single()._cantidadEnInventario);
        Assert.Equal(4, cargado.GetTokensDeInventario(TIPO_HEROE.Mondo));
        Assert.Equal(2, cargado._datosDeUsuario.Inventario._pociones.Single()._cantidad);
        Assert.Equal(3, cargado._datosDeUsuario._misionesEnCurso.Count);
        Assert.Equal(3, cargado._datosDeUsuario._misionEnCursoEspecial._referencia);
    }

    [Fact]
    public void UnNivelGuardaSusMejoresEstrellasYDesbloqueaElSiguiente()
    {
        DatosController datos = Escena.Nueva();

        datos.AddEstrellasANivel("Nivel_1", true, true, true);
        // A one-star result after a three-star one keeps 3: the stored count only goes up.
        datos.AddEstrellasANivel("Nivel_1", true, false, false);
        Assert.Equal(3, datos.GetNivel("Nivel_1")._estrellas);

        Assert.False(datos.ComprobarNivelDesbloqueado("Nivel_2"));
        datos.DesbloquearSiguienteNivel("Nivel_1");
        Assert.True(datos.ComprobarNivelDesbloqueado("Nivel_2"));
        Assert.Equal(2, datos.UltimoNivelDesbloqueado());

        // Unlocking past the catalogue's last level changes nothing, and the highest unlocked
        // level stays 2.
        datos.DesbloquearSiguienteNivel(datos.GetNiveles().Last()._nombre);
        Assert.Equal(2, datos.UltimoNivelDesbloqueado());
    }

    [Fact]
    public void ElHeroeElegidoSeMuestraEnElMenuYDaSusRutas()
    {
        DatosController datos = Escena.Nueva();
        // With a PanelMain in the scene, setting HeroeAJugar puts that hero's menu preview into
        // the scene. The stub Resources names each loaded prefab after its path, which is why the
        // names searched for are the paths plus "(Clone)".
        new UnityEngine.GameObject("PanelMain").AddComponent<PanelMain>();

        datos.HeroeAJugar = "Geris";
        Assert.NotNull(UnityEngine.GameObject.Find("Prefabs/HeroesMenu/Geris/0/Player(Clone)"));
        datos.HeroeAJugar = "Mondo";
        // After the step, Geris's preview is gone and Mondo's is present.
        UnityEngine.Host.Step(0.02f);
        Assert.Null(UnityEngine.GameObject.Find("Prefabs/HeroesMenu/Geris/0/Player(Clone)"));
        Assert.NotNull(UnityEngine.GameObject.Find("Prefabs/HeroesMenu/Mondo/0/Player(Clone)"));

        // Control type 2 gives the HeroesCharacter prefab path and 1 gives the Heroes one.
        Assert.Equal("Prefabs/HeroesCharacter/Mondo/0/Player", datos.GetRutaHeroePrefab());
        datos._datosDeUsuario._tipoDeControl = 1;
        Assert.Equal("Prefabs/Heroes/Mondo/0/Player", datos.GetRutaHeroePrefab());
        // Choosing a hero does not unlock it: Mondo is the hero to play while still locked.
        Assert.False(datos.HeroeDesbloqueado("Mondo"));
    }

    [Fact]
    public void LaExperienciaSubeVariosNivelesDeUnaVez()
    {
        DatosController datos = Escena.Nueva();

        // Level 1 to 2 takes 100, 2 to 3 takes 200: 350 leaves 50 of the 300 that level 3 needs.
        IntAndFloat vueltas = datos.ActualizarNivelHeroe(350, "Helset");

        // Two level-ups, with 50 left over toward level 3.
        Assert.Equal(2, vueltas._int);
        Assert.Equal(50f, vueltas._float);
        Assert.Equal(3, datos.GetParametroDeHeroe("Helset")._nivel);
        // The progress share is the leftover over the next level's cost: 50 / 300 ≈ 0.1667.
        Assert.Equal(50f / 300f, datos.GetPorcentajeExperienciaActual("Helset"), 4);
        // 50 + 249 = 299 is one short of 300, so no level is gained.
        Assert.Equal(0, datos.ActualizarNivelHeroe(249, "Helset")._int);
    }

    [Fact]
    public void LasRunasSeBuscanPorElementoYNivel()
    {
        DatosController datos = Escena.Nueva();
        // Every rune in the catalogue has a distinct name.
        Assert.Equal(datos.GetRunasDeDatosGenerales().Count, datos.GetRunasDeDatosGenerales().Select(r => r._nombre).Distinct().Count());
        Assert.False(datos.ComprobarSiHayRunaParaElSlot(TIPO_ELEMENTO.Fuego));

        // Adding rune 21 twice stacks into one entry of 2 + 1 = 3, as the level-1 query below
        // shows.
        datos.AddRunaDeInventarioYCantidad(datos.GetCopiaDeRuna(21), 2);
        datos.AddRunaDeInventarioYCantidad(datos.GetCopiaDeRuna(25), 1);
        datos.AddRunaDeInventarioYCantidad(datos.GetCopiaDeRuna(21), 1);

        Assert.True(datos.ComprobarSiHayRunaParaElSlot(TIPO_ELEMENTO.Fuego));
        Assert.False(datos.ComprobarSiHayRunaParaElSlot(TIPO_ELEMENTO.Agua));
        Assert.Equal(3, datos.GetRunasCoincidentesConInventario(TIPO_ELEMENTO.Fuego, 1).Single()._cantidadEnInventario);
        // The level-2 query returns both fire runes, while the level-1 query returns only rune 21.
        Assert.Equal(2, datos.GetRunasCoincidentesConInventario(TIPO_ELEMENTO.Fuego, 2).Count);

        // Removing 5 from a stack of 1 leaves the entry in the list at 0, neither removed nor
        // negative. A zero stack no longer matches the query.
        datos.BorrarRunaDeInventario(datos.GetCopiaDeRuna(25), 5);
        Assert.Equal(0, datos._datosDeUsuario.Inventario.GetListaRunas()[1]._cantidadEnInventario);
        Assert.Single(datos.GetRunasCoincidentesConInventario(TIPO_ELEMENTO.Fuego, 2));
    }

    [Fact]
    public void LosFragmentosDeHeroeSeCuentanSinBajarDeCero()
    {
        DatosController datos = Escena.Nueva();
        TokenHeroe token = datos.GettokenDatosGenerales(TIPO_HEROE.Eteria);

        // The test expects the inventory to keep this very object: setting its quantity to 3 later
        // changes the count from 5 to 3.
        datos.AddTokenDeInventario(token);
        datos.AddTokenDeInventarioYCantidad(datos.GettokenDatosGenerales(TIPO_HEROE.Eteria), 4);
        Assert.Equal(5, datos.GetTokensDeInventario(TIPO_HEROE.Eteria));
        Assert.Equal(0, datos.GetTokensDeInventario(TIPO_HEROE.Geris));
        ((Item)token)._SetCantidad(3);
        Assert.Equal(3, datos.GetTokensDeInventario(TIPO_HEROE.Eteria));

        // Taking 9 from 3 stops at 0.
        datos.BorrarTokenDeInventarioPorCantidad(token, 9);
        Assert.Equal(0, datos.GetTokensDeInventario(TIPO_HEROE.Eteria));
    }

    [Theory]
    [InlineData(TIPO_HEROE.Helset)]
    [InlineData(TIPO_HEROE.Geris)]
    [InlineData(TIPO_HEROE.Mondo)]
    [InlineData(TIPO_HEROE.Venon)]
    [InlineData(TIPO_HEROE.Eteria)]
    public void CadaFragmentoTieneElTextoDeSuHeroe(TIPO_HEROE heroe)
    {
        TokenHeroe token = Escena.Nueva().GettokenDatosGenerales(heroe);

        // Each fragment's name and description are built from the hero enum's name.
        Assert.Equal(heroe.ToString(), token._nombreHeroe);
        Assert.Equal("Fragmento de " + heroe, token._nombre);
        Assert.Contains(heroe.ToString(), token._descripcion);
    }

    [Theory]
    [InlineData(600, TIPO_POCION.Vida, 30)]
    [InlineData(602, TIPO_POCION.Experiencia_1, 50)]
    [InlineData(603, TIPO_POCION.Experiencia_2, 100)]
    [InlineData(604, TIPO_POCION.Experiencia_3, 250)]
    public void CadaPocionDaLaExperienciaDeSuTipo(int referencia, TIPO_POCION tipo, float experiencia)
    {
        // References 600 and 602 to 604 are potions whose experience follows their type, from 30
        // for Vida to 250 for Experiencia_3.
        Pocion pocion = Escena.Nueva().GetCopiaDePocion(referencia);

        Assert.Equal(tipo, pocion._tipoPocion);
        Assert.Equal(experiencia, pocion.PuntosDeExperiencia);
    }

    [Fact]
    public void LosPremiosEntranEnElInventario()
    {
        DatosController datos = Escena.Nueva();
        DatosGenerales catalogo = datos._datosGenerales;

        // Rune 21 appears twice and stacks to 2, reference 4 is a Venon fragment, and 600 is a
        // Vida potion.
        datos.AddListaDeItemsAlInventario(new List<Item> { catalogo.GetCopiaDeItemDeDiccionario(21), catalogo.GetCopiaDeItemDeDiccionario(4), catalogo.GetCopiaDeItemDeDiccionario(600), catalogo.GetCopiaDeItemDeDiccionario(21) });
        // The potion already held once gains 8 and reaches 9, still in a single entry.
        datos.AddItemsAlInventarioYCantidad(catalogo.GetCopiaDeItemDeDiccionario(600), 8);
        // Reference 999 matches no catalogue item, and nothing from it appears among the runes or
        // potions.
        datos.AddItemsAlInventarioYCantidad(catalogo.GetCopiaDeItemDeDiccionario(999), 8);

        Assert.Equal(2, datos._datosDeUsuario.Inventario.GetListaRunas().Single()._cantidadEnInventario);
        Assert.Equal(1, datos.GetTokensDeInventario(TIPO_HEROE.Venon));
        Assert.Equal(9, datos._datosDeUsuario.Inventario._pociones.Single()._cantidad);
        // Catalogue copies carry no inventory count: the 9 held do not show in a fresh copy.
        Assert.Equal(0, datos.GetCopiaDePocion(600)._cantidad);
        // Asking for a potion by a rune's reference gives null.
        Assert.Null(datos.GetCopiaDePocion(21));
    }

    [Fact]
    public void MonedasYGemasNoBajanDeCero()
    {
        DatosController datos = Escena.Nueva();

        datos.SumarCoinsACoinsInventario(50);
        datos.RestarCoinsACoinsInventario(20);
        Assert.Equal(30, datos.GetCoinsInventatio());
        // 30 - 100 floors at 0 rather than going negative; gems do the same, with 5 - 6 giving 0.
        datos.RestarCoinsACoinsInventario(100);
        Assert.Equal(0, datos.GetCoinsInventatio());

        datos.SumarGemasAInventario(5);
        datos.RestarGemasAInventario(6);
        Assert.Equal(0, datos.GetGemasInventatio());
    }

    [Fact]
    public void LosSpritesSeNombranPorReferencia()
    {
        DatosController datos = Escena.Nueva();

        // Sprite names are looked up by item reference, and an unknown reference gives an empty
        // string, not null.
        Assert.Equal("softCoinPack2", datos.GetNombreSpriteDeReferencia(753));
        Assert.Equal("hardCoin", datos.GetNombreSpriteDeReferencia(800));
        Assert.Equal(string.Empty, datos.GetNombreSpriteDeReferencia(999));
        // An item's _imagen() sprite carries the same name that GetNombreSpriteDeReferencia gives
        // for its reference.
        Assert.Equal(datos.GetNombreSpriteDeReferencia(604), datos._datosGenerales.GetCopiaDeItemDeDiccionario(604)._imagen().name);
        Assert.Equal("fragmento_Venon", datos.GettokenDatosGenerales(TIPO_HEROE.Venon).GetSprite().name);
    }

    [Fact]
    public void TresMisionesAleatoriasSeSumanALaEspecial()
    {
        DatosController datos = Escena.Nueva();

        // The debug fill adds three missions with references from 1 to 5 inclusive and leaves the
        // special mission at 100.
        datos.PopularMisionesDebugueo();

        Assert.Equal(3, datos._datosDeUsuario._misionesEnCurso.Count);
        Assert.All(datos._datosDeUsuario._misionesEnCurso, m => Assert.InRange(m._referencia, 1, 5));
        Assert.Equal(100, datos._datosDeUsuario._misionEnCursoEspecial._referencia);
    }

    [Fact]
    public void LasCopiasSonIgualesAlOriginalSinSuCantidad()
    {
        Runa runa = new Runa(21, 0, 0, CLASE_RUNA.Comun, TIPO_ELEMENTO.Fuego, "a", "Runa", 1, false, 100, null, 4) { _bloqueo = 2f };
        // Rune equality ignores the reference, class, first text and level, which all differ here,
        // but not the element, as the next assertion shows.
        Assert.Equal(runa, new Runa(99, 0, 0, CLASE_RUNA.Epica, TIPO_ELEMENTO.Fuego, "b", "Runa", 3));
        Assert.NotEqual(runa, new Runa(21, 0, 0, CLASE_RUNA.Comun, TIPO_ELEMENTO.Agua, "a", "Runa", 1));
        // Copia sets the inventory count to 0 but keeps _bloqueo.
        Assert.Equal(0, runa.Copia()._cantidadEnInventario);
        Assert.Equal(2f, runa.Copia()._bloqueo);

        Pocion pocion = new Pocion(600, TIPO_POCION.Vida, "a", 3) { _porcentajeCuracionVida = 0.5f };
        // Potions with reference 600 compare equal despite different type, text and count, and
        // unlike runes, Copia keeps the count of 3.
        Assert.Equal(pocion, new Pocion(600, TIPO_POCION.Mana, "b", 0));
        Assert.Equal(0.5f, pocion.Copia()._porcentajeCuracionVida);
        Assert.Equal(3, pocion.Copia()._cantidad);

        TokenHeroe token = new TokenHeroe(2, TIPO_HEROE.Geris, "a", 6);
        // Fragments compare by their first number: the same 2 with different heroes is equal,
        // while 3 is not, and Copia keeps the count of 6.
        Assert.Equal(token, new TokenHeroe(2, TIPO_HEROE.Mondo, "b", 0));
        Assert.NotEqual(token, new TokenHeroe(3, TIPO_HEROE.Geris, "a", 6));
        Assert.Equal(6, token.Copia().GetCantidad());
    }
}
