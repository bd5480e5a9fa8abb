/*
 * Plays the example level that NivelDeEjemplo builds through key pickups and reward icons, moving
 * simulated time forward with Host.Step and finding scene objects by name. Each test goes through
 * Cargar, which clears the scene and save folder, builds the level and runs 0.1 s before anything
 * is touched. CrearSpritePremio is also called directly, to trace an icon's timed flight from
 * above the player to the counter that matches its sprite or item, and the punch it gives that
 * counter.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 13 and 14: keys and reward icons, in the level that the example builds.
public class NivelTests
{
    private static NivelDeEjemplo Cargar()
    {
        Escena.Limpiar();
        NivelDeEjemplo nivel = NivelDeEjemplo.Construir();
        Host.Step(0.1f);
        return nivel;
    }

    /// <summary>
    /// Looked up by name at each use rather than held.
    /// </summary>
    private static GameController Juego => GameObject.Find("GameController").GetComponent<GameController>();

    [Fact]
    public void ElJugadorCogeLaLlaveChicaUnaSolaVez()
    {
        NivelDeEjemplo nivel = Cargar();
        GameObject llave = nivel._llaveChica;

        nivel.Tocar(llave);
        // The second touch adds no further key.
        nivel.Tocar(llave);

        Assert.Equal(1, Juego.LlaveChica);
        Assert.Equal(1, Juego._numLlavesPlateadasConseguidas);
        Assert.False(Juego.LlaveGrande);
        // After pickup the key plays its sound, stops its particles and hides its mesh, while the
        // object itself stays in the scene.
        Assert.True(llave.GetComponent<AudioSource>().isPlaying);
        Assert.False(llave.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(llave.GetComponent<MeshRenderer>().enabled);
        Assert.NotNull(GameObject.Find("ParticulasFinales"));
        Assert.Equal("icon-29", GameObject.Find("SpritePremio(Clone)").GetComponentInChildren<Image>().sprite.name);
        // The key object is removed between 2.9 s and 3.1 s after the pickup.
        Host.Step(2.9f);
        Assert.NotNull(GameObject.Find("llave_chica_1"));
        Host.Step(0.2f);
        Assert.Null(GameObject.Find("llave_chica_1"));
    }

    [Fact]
    public void LaLlaveGrandeSoloLaCogeElJugador()
    {
        NivelDeEjemplo nivel = Cargar();
        GameObject enemigo = new GameObject("Enemigo", typeof(BoxCollider));

        // A collider that is not the player's collects nothing and spawns no icon.
        nivel._llaveGrande.SendMessage("OnTriggerEnter", enemigo.GetComponent<Collider>());
        Assert.False(Juego.LlaveGrande);
        Assert.Null(GameObject.Find("SpritePremio(Clone)"));

        nivel.Tocar(nivel._llaveGrande);
        Assert.True(Juego.LlaveGrande);
        Assert.Equal(0, Juego.LlaveChica);
    }

    [Fact]
    public void ElIconoSaleSobreElJugadorYVuelaASuContador()
    {
        NivelDeEjemplo nivel = Cargar();
        Transform contador = GameObject.Find("llaveChicaUI").transform;

        UIControllerNivel._instanceRef.CrearSpritePremio(GraficosController._instanceRef.GetSprite("icon-29"), null, nivel._player.transform);
        GameObject icono = GameObject.Find("SpritePremio(Clone)");
        RectTransform rect = icono.GetComponent<RectTransform>();
        // The icon starts at scale 0.
        Assert.Equal(0f, rect.localScale.x);

        Host.Step(0.4f);
        // By 0.4 s the icon sits at anchor (0.5, 0.7), grown to 1.3. Its sound starts only between
        // 0.4 s and 1.1 s.
        Assert.Equal(new Vector2(0.5f, 0.7f), rect.anchorMin);
        Assert.Equal(1.3f, rect.localScale.x, 3);
        Assert.False(icono.GetComponent<AudioSource>().isPlaying);
        Host.Step(0.7f);
        Assert.True(icono.GetComponent<AudioSource>().isPlaying);
        Host.Step(0.5f);
        // By 1.6 s the icon has reached the counter at scale 0, and the counter is punched above
        // 1.2. The counter settles back to 1 by 1.9 s, and the icon is gone by 4.1 s.
        Assert.Equal(contador.position, rect.position);
        Assert.Equal(0f, rect.localScale.x, 3);
        Assert.True(contador.localScale.x > 1.2f);
        Host.Step(0.3f);
        Assert.Equal(1f, contador.localScale.x);
        Host.Step(2.2f);
        Assert.Null(GameObject.Find("SpritePremio(Clone)"));
    }

    [Theory]
    [InlineData("icon-30", 0, false, "llaveGrandeUI")]
    [InlineData("softCoin", 0, false, "itemsUI_TOP")]
    [InlineData(null, 21, false, "itemsUI_TOP")]
    [InlineData(null, 600, false, "itemsUI_TOP")]
    [InlineData(null, 600, true, "PocionVidaCont")]
    [InlineData(null, 601, true, "PocionManaCont")]
    [InlineData(null, 602, true, "itemsUI_TOP")]
    public void CadaPremioVaASuContador(string sprite, int referencia, bool contadoresDePociones, string destino)
    {
        NivelDeEjemplo nivel = Cargar();
        // The potion counters get a RectTransform and a set position so the flight's end can be
        // compared. Without these counters, potions fly to itemsUI_TOP.
        if (contadoresDePociones)
        {
            new GameObject("PocionVidaCont", typeof(RectTransform)).transform.position = new Vector3(300f, -400f, 0f);
            new GameObject("PocionManaCont", typeof(RectTransform)).transform.position = new Vector3(500f, -400f, 0f);
        }
        Item item = DatosGenerales.GetInstanceCustom().GetCopiaDeItemDeDiccionario(referencia);

        // With no sprite, the item decides the destination. Runes, and potion 602 even when
        // counters exist, fly to itemsUI_TOP.
        UIControllerNivel._instanceRef.CrearSpritePremio(sprite == null ? null : GraficosController._instanceRef.GetSprite(sprite), item, nivel._player.transform);
        GameObject icono = GameObject.Find("SpritePremio(Clone)");
        Host.Step(1.5f);

        Assert.Equal(GameObject.Find(destino).transform.position, icono.transform.position);
        // A rune's icon has its Image and its Shadow disabled, while every other reward keeps its
        // Image enabled.
        Assert.Equal(item is Runa, !icono.GetComponentInChildren<Image>().enabled);
        if (item is Runa)
        {
            Assert.False(icono.GetComponentInChildren<Shadow>().enabled);
        }
    }

    [Fact]
    public void UnPremioNuevoTerminaElGolpeDelAnterior()
    {
        NivelDeEjemplo nivel = Cargar();
        Transform contador = GameObject.Find("itemsUI_TOP").transform;
        UIControllerNivel._instanceRef.CrearSpritePremio(GraficosController._instanceRef.GetSprite("softCoin"), null, nivel._player.transform);
        Host.Step(1.6f);
        Assert.True(contador.localScale.x > 1f);

        // A second reward during the counter's punch puts its scale straight back to 1, before any
        // step.
        UIControllerNivel._instanceRef.CrearSpritePremio(GraficosController._instanceRef.GetSprite("hardCoin"), null, nivel._player.transform);

        Assert.Equal(1f, contador.localScale.x);
    }
}
