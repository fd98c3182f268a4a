using UnityEngine;

public class PlayerEstamina : MonoBehaviour
{
    /// <summary>
    /// The player's stamina; GetCoins adds 5 for each crystal.
    /// </summary>
    public int estamina;
}
