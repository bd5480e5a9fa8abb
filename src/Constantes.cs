/// <summary>
/// Enums for the kinds of potion, hero, element and rune class the game's data uses.
/// </summary>
public class Constantes
{
    public enum TIPO_POCION { Vida, Mana, Experiencia_1, Experiencia_2, Experiencia_3 }

    public enum TIPO_HEROE { Helset, Geris, Mondo, Venon, Eteria }

    public enum TIPO_ELEMENTO { Fuego, Agua, Tierra, Aire }

    public enum CLASE_RUNA { Comun, Rara, Epica }
}
