/*
 * Drives a bug that wanders by physics on whole-unit positions and dies from bites. Each colour
 * subclass sets one flag and both animators in Awake, and Start turns that flag into life points.
 * Update turns the bug at random intervals, and a red bug also halts, shows fire particles and
 * breathes a flame periodically. Shrink and KillByFlame report deaths to whichever game mode
 * object is found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bug : MonoBehaviour
{
    protected bool isGreenBug;
    protected bool isBlueBug;
    protected bool isRedBug;
    /// <summary>
    /// Stays 0 when no colour flag is set; a bite then makes it -1, so the kill branch is never
    /// reached.
    /// </summary>
    int life;
    Rigidbody2D rb;
    protected Animator animBody;
    protected Animator animFace;
    float cntForChangeDire;
    float cntForFlame;
    public GameObject prefBlood;
    public GameObject prefExplotion;
    public GameObject prefFlame;
    public GameObject prefSplat;
    public bool fAbleToFire;
    public GameObject pFireParticles;
    private GameObject gFireParticles;
    int rota;

    void Start()
    {
        if (isGreenBug)
        {
            life = 1;
        }
        else if (isBlueBug)
        {
            life = 5;
        }
        else if (isRedBug)
        {
            life = 10;
        }
        rb = GetComponent<Rigidbody2D>();
        fAbleToFire = false;
    }

    void Update()
    {
        // The counter starts at 0, so the first turn comes 5 seconds after spawning.
        cntForChangeDire += Time.deltaTime;
        if (cntForChangeDire >= 5)
        {
            ChangeDirection();
            // Range(1, 5) gives 1 to 4, so the next turn follows after 4 down to 1 second.
            cntForChangeDire = Random.Range(1, 5);
        }

        //bugRed flame
        if (isRedBug)
        {
            cntForFlame += Time.deltaTime;
            if (cntForFlame >= 10)
            {
                fAbleToFire = true;
                SnapToGrid();
                DoAtackFace();
                AddFireParticles();
                DoFlame();
                // Range(1, 10) gives 1 to 9, so later flames come 9 down to 1 second apart, while
                // the first waits the full 10.
                cntForFlame = Random.Range(1, 10);
            }
        }
    }
    
    void OnCollisionEnter2D(Collision2D other)
    {
        // Hitting an obstacle or another bug makes it snap to the grid and set off in a new
        // direction, provided a match is active.
        if (other.gameObject.CompareTag("wall") || other.gameObject.CompareTag("brick") || other.gameObject.CompareTag("bluePill") || other.gameObject.CompareTag("chili") || other.gameObject.CompareTag("heart") || other.gameObject.CompareTag("bug"))
        {
            ChangeDirection();
        }
        else if (other.gameObject.CompareTag("mainPlayer") || other.gameObject.CompareTag("bomb"))
        {
            // The bug stays halted and kinematic until the next timed ChangeDirection relaunches
            // it.
            SnapToGrid();
            animFace.SetTrigger("surprise");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("boca"))
        {
            animFace.SetTrigger("sad");
            SnapToGrid();
        }
        else if (other.gameObject.CompareTag("poop"))
        {
            Instantiate(prefSplat, other.transform.position, other.transform.rotation);
            // The bug takes over the poop's cell: it moves to that spot and snaps to whole units.
            Vector3 posit = other.transform.position;
            Destroy(other.gameObject);
            transform.position = posit;
            SnapToGrid();
        }
    }

    public void KillByFlame()
    {
        // Only the first mode found is told, in the order level, solo, versus; the bug itself is
        // not removed here.
        if (mainGameLevel.Get() != null)
        {
            mainGameLevel.Get().CheckLevelWon();
        }
        else if (mainGameSolo.Get() != null)
        {
            mainGameSolo.Get().CheckLevelWon();
        }
        else if (mainGameVersus.Get() != null)
        {
            mainGameVersus.Get().DoBugSound();
        }
    }

    /// <summary>
    /// The bool flags pick the mode instead of a lookup; with both false, the versus game is used.
    /// </summary>
    public void Shrink(GameObject biter, bool isPlayerLevel, bool isPlayerSolo)
    {
        life--;
        if (life == 0)
        {
            if (isPlayerLevel)
            {
                mainGameLevel.Get().CheckLevelWon();
            }
            else if (isPlayerSolo)
            {
                mainGameSolo.Get().CheckLevelWon();
            }
            else
            {
                mainGameVersus.Get().DoBugSound();
            }

            // Death effects run after the mode is notified, and the biter must carry a mainPlayer
            // component.
            Camera.main.GetComponent<camera>().ShakeCamera();
            biter.GetComponent<mainPlayer>().anim.SetTrigger("isInLove");
            Instantiate(prefBlood, transform.position, transform.rotation);
            Instantiate(prefExplotion, transform.position, transform.rotation);
            GameObject.Find("muerdeSound").GetComponent<AudioSource>().Play();
            Destroy(gameObject);
        }
    }

    bool CheckFPartidaActiva()
    {
        // Probes level, versus, then solo; with none found it returns false, which stops turning
        // and flaming.
        bool fpa = false;

        if (mainGameLevel.Get() != null)
        {
            fpa = mainGameLevel.Get().fPartidaActiva;
        }
        else if (mainGameVersus.Get() != null)
        {
            fpa = mainGameVersus.Get().fPartidaActiva;
        }
        else if (mainGameSolo.Get() != null)
        {
            fpa = mainGameSolo.Get().fPartidaActiva;
        }

        return fpa;
    }

    void SnapToGrid()
    {
        // Zero velocity plus kinematic means physics no longer moves the bug until ChangeDirection
        // clears the flag.
        rb.velocity = Vector3.zero;
        rb.isKinematic = true;
        // Rounds to the nearest whole unit and resets z, so (2.6, -1.4, 3) becomes (3, -1, 0).
        int posX = Mathf.RoundToInt(transform.position.x);
        int posY = Mathf.RoundToInt(transform.position.y);
        transform.position = new Vector3(posX, posY, 0);
        animBody.SetBool("walk", false);
    }

    public void DoAtackFace()
    {
        animFace.SetTrigger("atack");
    }

    void ChangeDirection()
    {
        if (CheckFPartidaActiva())
        {
            SnapToGrid();
            animBody.SetBool("walk", true);
            // Range(0, 2) returns 0 or 1, so each turn is a quarter turn left or right of the
            // current heading.
            int rnKey = Random.Range(0, 2);
            rb.isKinematic = false;

            switch (rnKey)
            {
                case 0:
                    rota = 90;
                    break;
                case 1:
                    rota = -90;
                    break;
                case 2:
                    rota = 0;
                    break;
            }

            transform.Rotate(new Vector3(0, 0, rota));
            // The push falls with toughness: green 200, blue 100, red 50, applied once along local
            // right.
            if (isGreenBug)
            {
                rb.AddForce(transform.right * 200);
            }
            else if (isBlueBug)
            {
                rb.AddForce(transform.right * 100);
            }
            else if (isRedBug)
            {
                rb.AddForce(transform.right * 50);
            }
        }
    }

    IEnumerator PreventSameItemPosition()
    {
        rb.AddForce(-transform.right * 5, ForceMode2D.Impulse);
        yield return new WaitForSeconds(0.05f);
        SnapToGrid();
    }

    private void AddFireParticles()
    {
        // Parenting makes the particles follow and turn with the bug.
        gFireParticles = Instantiate(pFireParticles, transform.position, transform.rotation);
        gFireParticles.transform.parent = transform;
        gFireParticles.transform.localScale = new Vector3(7, 7, 7);
    }

    void DoFlame()
    {
        // The flame needs an active match, but particle removal is scheduled either way.
        if (CheckFPartidaActiva())
        {
            StartCoroutine(CoDoFlame());
        }
        StartCoroutine(CoRemoveFireParticles());
    }

    public IEnumerator CoDoFlame()
    {
        yield return new WaitForSeconds(1);
        // After a one-second wind-up, the flame spawns one unit ahead along local right, the
        // walking direction, and is flagged as a bug flame.
        GameObject gFlame = Instantiate(prefFlame, transform.position + transform.right, transform.rotation);
        gFlame.GetComponent<flame>().isBug = true;
        DoFlameSound();
    }

    public void DoFlameSound()
    {
        switch (Random.Range(0, 3))
        {
            case 0:
                GameObject.Find("flame1Sound").GetComponent<AudioSource>().Play();
                break;
            case 1:
                GameObject.Find("flame2Sound").GetComponent<AudioSource>().Play();
                break;
            case 2:
                GameObject.Find("flame3Sound").GetComponent<AudioSource>().Play();
                break;
        }
    }

    public IEnumerator CoRemoveFireParticles()
    {
        yield return new WaitForSeconds(2);
        fAbleToFire = false;
        // Finds a child by the default clone name of the fire particles and removes one such child
        // if present.
        if (transform.Find("fireParticles(Clone)") != null)
        {
            Destroy(transform.Find("fireParticles(Clone)").gameObject);
        }
    }
}
