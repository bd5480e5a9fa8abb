using UnityEngine;

/// <summary>
/// Main-menu panel: shows the model of the hero to play.
/// </summary>
public class PanelMain : MonoBehaviour
{
    public static PanelMain _instanceRef = null;

    private GameObject _heroeMain;

    void Awake()
    {
        _instanceRef = this;
    }

    public void InstanciarPlayerMain()
    {
        if (_heroeMain != null)
        {
            Destroy(_heroeMain);
        }
        _heroeMain = Instantiate(Resources.Load<GameObject>(DatosController._instanceRef.GetRutaHeroeMainPrefab()));
        _heroeMain.transform.SetParent(transform);
    }
}
