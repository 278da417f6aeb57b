using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Carries the story level chosen on the map across the load of the level scene.
/// </summary>
public class myLevel : MonoBehaviour
{
    static myLevel Instance;
    public int currentLevel;

    void Awake()
    {
        // The map is loaded again after each level; the first holder stays.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// A level button of the map: level 1 is always open, a later one once the level before it is
    /// won (PlayerPrefs "Lv<N>unlocked" is 1). An open level is kept and its scene loads.
    /// </summary>
    public void GoToLevel(int level)
    {
        if (level > 1 && PlayerPrefs.GetInt("Lv" + level + "unlocked") != 1)
        {
            return;
        }
        currentLevel = level;
        SceneManager.LoadScene("level");
    }

    public static myLevel Get()
    {
        return Instance;
    }
}
