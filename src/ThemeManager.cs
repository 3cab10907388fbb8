using UnityEngine;

/// <summary>
/// Holds the themes and the picked theme and colour index.
/// </summary>
public class ThemeManager : MonoBehaviour
{
    private static ThemeManager _instance;
    public Theme[] myThemes;
    public static int themeIndex;
    public static int colorIndex;

    void Awake()
    {
        _instance = this;
    }

    public static ThemeManager GetInstance()
    {
        return _instance;
    }
}

[System.Serializable]
public class Theme
{
    public Color[] backgroundElementsColors;
    public Color[] backgroundElementColors;
}
