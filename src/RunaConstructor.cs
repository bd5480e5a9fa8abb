using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a rune's icon: an image by element and class, with its shadow.
/// </summary>
public static class RunaConstructor
{
    public static GameObject FactoryCrearRuna(GameObject padre, Constantes.TIPO_ELEMENTO elemento, Constantes.CLASE_RUNA clase, int nivel)
    {
        GameObject runa = new GameObject("Runa_" + elemento + "_" + clase + "_" + nivel, typeof(RectTransform), typeof(Image), typeof(Shadow));
        runa.transform.SetParent(padre.transform);
        runa.transform.localPosition = Vector3.zero;
        runa.GetComponent<Image>().sprite = GraficosController._instanceRef.GetSprite("runa_" + elemento + "_" + clase);
        return runa;
    }
}
