using UnityEngine;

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

    public static myLevel Get()
    {
        return Instance;
    }
}
