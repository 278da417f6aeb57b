using UnityEngine;

/// <summary>
/// A players' creature on the 11x7 board. It faces along transform.right, steps one cell at a time
/// and bites the cell ahead; its child "boca" marks that cell for the bugs.
/// </summary>
public class mainPlayer : MonoBehaviour
{
    public Animator anim;
    public bool invincible;
    // Set on the prefabs: they pick the game that hears of bites, hearts and deaths; with neither
    // set the creature plays versus.
    public bool isPlayerLevel;
    public bool isPlayerSolo;
    public GameObject prefPuff;
    public GameObject prefPoop;
    public GameObject prefFlame;

    // What a step can't enter.
    static readonly string[] solidTags = { "brick", "bomb", "bug", "heart", "bluePill", "chili", "gift", "mainPlayer" };

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        SnapToGrid();
        WearSkin();
    }

    /// <summary>
    /// Versus players wear what each chose in the versus menu; solo and story creatures wear the
    /// solo menu's choice while it is unlocked, else skin 0. The accessory shows only while it is
    /// unlocked and not -1.
    /// </summary>
    void WearSkin()
    {
        int skin = sharedGameData.fSkinAvailable ? sharedGameData.iS : 0;
        int acce = sharedGameData.iA;
        bool acceAvailable = sharedGameData.fAcceAvailable;
        if (!isPlayerLevel && !isPlayerSolo)
        {
            mainGameVersus game = mainGameVersus.Get();
            bool second = name == "mainPlayerVs2(Clone)";
            skin = second ? game.iS2 : game.iS;
            acce = second ? game.iA2 : game.iA;
            acceAvailable = second ? game.fAcceAvailable2 : game.fAcceAvailable;
        }
        GetComponent<SpriteRenderer>().sprite = sharedGameData.dictSprites["comida_" + skin];
        SpriteRenderer accessory = transform.Find("accessory").GetComponent<SpriteRenderer>();
        accessory.enabled = acceAvailable && acce >= 0;
        if (accessory.enabled)
        {
            accessory.sprite = sharedGameData.dictSpritesAc["a_" + acce];
        }
    }

    public void MoveToRight()
    {
        Move(0);
    }

    public void MoveToLeft()
    {
        Move(180);
    }

    public void MoveToTop()
    {
        Move(90);
    }

    public void MoveToBottom()
    {
        Move(-90);
    }

    /// <summary>
    /// Turns to the angle, then steps unless the next cell is off the board or taken.
    /// </summary>
    void Move(float angle)
    {
        transform.rotation = Quaternion.Euler(0, 0, angle);
        Vector3 next = Ahead();
        if (!OnBoard(next))
        {
            return;
        }
        foreach (string solid in solidTags)
        {
            if (At(next, solid) != null)
            {
                return;
            }
        }
        transform.position = next;
    }

    /// <summary>
    /// Bites the cell ahead: bricks and bugs lose a life, a heart gives a new creature, a chili is
    /// breathed out as a flame, a gift unlocks the next accessory and, in versus, the other
    /// player's creature dies.
    /// </summary>
    public void Morder()
    {
        Vector3 cell = Ahead();
        GameObject target;
        if ((target = At(cell, "brick")) != null)
        {
            target.GetComponent<brick>().Shrink(gameObject);
        }
        else if ((target = At(cell, "bug")) != null)
        {
            target.GetComponent<bug>().Shrink(gameObject, isPlayerLevel, isPlayerSolo);
        }
        else if ((target = At(cell, "heart")) != null)
        {
            Destroy(target);
            GainHeart(cell);
        }
        else if ((target = At(cell, "chili")) != null)
        {
            Destroy(target);
            Instantiate(prefFlame, cell, transform.rotation);
        }
        else if ((target = At(cell, "bluePill")) != null)
        {
            Destroy(target);
        }
        else if ((target = At(cell, "gift")) != null)
        {
            Destroy(target);
            PlayerPrefs.SetInt("Aindex", PlayerPrefs.GetInt("Aindex") + 1);
            GameObject.Find("infoCaptionManager").GetComponent<infoCaptionManager>().ShowInfoCaption("New accessory unlocked!");
        }
        else if ((target = At(cell, "mainPlayer")) != null && target.name != name)
        {
            target.GetComponent<mainPlayer>().Die();
        }
    }

    /// <summary>
    /// A new creature of the same name, up to the nine hearts the HUD holds.
    /// </summary>
    void GainHeart(Vector3 cell)
    {
        int cntHearts = 0;
        foreach (GameObject pik in GameObject.FindGameObjectsWithTag("mainPlayer"))
        {
            if (pik.name == name)
            {
                cntHearts++;
            }
        }
        if (cntHearts >= 9)
        {
            return;
        }
        GameObject born = Instantiate(gameObject, cell, transform.rotation);
        born.name = name;
        if (isPlayerLevel)
        {
            mainGameLevel.Get().DoGainHeartLogic();
        }
        else if (isPlayerSolo)
        {
            mainGameSolo.Get().DoGainHeartLogic();
        }
        else
        {
            mainGameVersus.Get().DoGainHeartLogic(name);
        }
    }

    /// <summary>
    /// Leaves a poop on the cell behind, if that cell is on the board.
    /// </summary>
    public void DoPoopNow()
    {
        Vector3 behind = Cell(transform.position - transform.right);
        if (OnBoard(behind))
        {
            Instantiate(prefPoop, behind, Quaternion.identity);
        }
    }

    /// <summary>
    /// Killed by a flame, a fork or the other player's bite, unless invincible.
    /// </summary>
    public void Die()
    {
        if (invincible)
        {
            return;
        }
        Instantiate(prefPuff, transform.position, transform.rotation);
        Destroy(gameObject);
        if (isPlayerLevel)
        {
            mainGameLevel.Get().DoLoseHeartLogic();
        }
        else if (isPlayerSolo)
        {
            mainGameSolo.Get().DoLoseHeartLogic();
        }
        else
        {
            mainGameVersus.Get().DoLoseHeartLogic(name);
        }
    }

    public void SnapToGrid()
    {
        transform.position = Cell(transform.position);
    }

    Vector3 Ahead()
    {
        return Cell(transform.position + transform.right);
    }

    static Vector3 Cell(Vector3 p)
    {
        return new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), 0);
    }

    static bool OnBoard(Vector3 cell)
    {
        return cell.x >= 0 && cell.x <= 10 && cell.y >= 0 && cell.y <= 6;
    }

    GameObject At(Vector3 cell, string tag)
    {
        foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag))
        {
            if (g != gameObject && Cell(g.transform.position) == cell)
            {
                return g;
            }
        }
        return null;
    }
}
