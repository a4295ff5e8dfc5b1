using UnityEngine;

/// <summary>
/// Holds the score that add_pointtarget counts.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int currentPointCounter;
}
