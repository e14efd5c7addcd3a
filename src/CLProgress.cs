using UnityEngine;

/// <summary>
/// Remembers the finished levels: PlayerPrefs name + level is 1 once that level is won.
/// </summary>
public class CLProgress : MonoBehaviour
{
    public void updateLevel(string name, int level)
    {
        PlayerPrefs.SetInt(name + level, 1);
    }
}
