using UnityEngine;

/// <summary>
/// The level's game state: the keys the player has picked up.
/// </summary>
public class GameController : MonoBehaviour
{
    public int LlaveChica = 0;
    public bool LlaveGrande = false;
    public int _numLlavesPlateadasConseguidas = 0;
}
