/*
 * Runs one story level: Awake reads the chosen level, Start can play an intro cutscene, and
 * InitGame, CoShakeBlanket and CreateBoard then chain through coroutines to fill an 11 by 7 grid
 * from a per-level layout and spawn each item after a growing delay. AddPlayers spawns the player
 * and only then sets fPartidaActiva, which gates swipe and tap input in Update and the poop
 * action. The heart icons follow the number of objects tagged mainPlayer. The level ends in
 * DoLevelLostScreen when none of those remain, or in DoLevelCompletedScreen when no object tagged
 * bug remains; both clear the match flags, show a label and load the map scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Scene controller for a level; other scripts reach it through the static Get() and call its
/// public heart, win-check and poop methods.
/// </summary>
public class mainGameLevel : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Awake from myLevel, so an Inspector value never reaches Start; the board
    /// layout, background sprite and PlayerPrefs keys are all picked by it.
    /// </summary>
    public int currentLevel = 0;
    GameObject[] bugsArray;
	GameObject[] pikunikus1Array;

    /// <summary>
    /// Set by the most recent Awake; Get() returns null until some instance has woken.
    /// </summary>
    static mainGameLevel Instance;

    public GameObject player1Pref;
	public GameObject player2Pref;

    public GameObject brickPref;
	GameObject gBrickPref;


	public GameObject bluePillPref;
	public GameObject chiliPref;
	public GameObject heartPref;
	public GameObject bombPref;

	/// <summary>
	/// True only between the end of AddPlayers and the lost or completed screen; touch input and
	/// DoPoopOnAllPikunikus1 do nothing useful while it is false.
	/// </summary>
	public bool fPartidaActiva = false;

	public GameObject bugGreenPref;
	public GameObject bugBluePref;
	public GameObject bugRedPref;

	public int cntBugsKilled = 0;

    /// <summary>
    /// Indexed [x, y] with x 0..10 and y 0..6; CreateBoard spawns each cell at world position (x,
    /// y). Level builders write cells in order, so a later write replaces an earlier one in the
    /// same cell.
    /// </summary>
    int[,] board = new int[11, 7];
    //0 empty
    //1 brick
    //2 heart
    //3 pill
    //4 bomb
	//5 chili
	//6 green bug
	//7 blue bug
	//8 red bug

	public int skinBrick = 0;

	/// <summary>
	/// Both are set to 1 in Start and InitGame; the heart icons themselves are driven by player
	/// counts, not by these fields.
	/// </summary>
	public int cntHearts1 = 0;
	public int cntHearts2 = 0;

	/// <summary>
	/// UI Images whose fillAmount shows progress toward the poop action, 0 empty to 1 full.
	/// </summary>
	public Image poopBar1 = null;
	public Image poopBar2 = null;


	/// <summary>
	/// Raw fill counters on a 0 to 10 scale; Map turns them into the 0..1 fill amount.
	/// </summary>
	float currentPoopBarAmount1;
	float currentPoopBarAmount2;

	/// <summary>
	/// While true, Update keeps adding to the matching counter; AddPlayers sets them and the end
	/// screens clear them.
	/// </summary>
	bool fPoopBarDoFill1;
	bool fPoopBarDoFill2;

	/// <summary>
	/// Set when a bar reaches full; DoPoopOnAllPikunikus1 needs fPoopBarFull1 before it acts.
	/// </summary>
	bool fPoopBarFull1;
	bool fPoopBarFull2;


    /// <summary>
    /// Runs before Start, so currentLevel is already the chosen level by the time Start picks the
    /// cutscene.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        currentLevel = myLevel.Get().currentLevel;
    }

    /// <summary>
    /// Static accessor to the instance stored in Awake.
    /// </summary>
    public static mainGameLevel Get()
    {
        return Instance;
    }

    // Use this for initialization
    void Start()
    {
		// Cleared so CoCheckLevelWon can start the completed screen once in this scene.
		fLevelCompleted = false;
        GameObject.Find("transitionSprite").GetComponent<SpriteRenderer>().enabled = false;

        cntHearts1 = 1;
        cntHearts2 = 1;

		currentPoopBarAmount1 = currentPoopBarAmount2 = 0f;

		fPoopBarDoFill1 = false;
		fPoopBarDoFill2 = false;

		fPoopBarFull1 = false;
		fPoopBarFull2 = false;

		cntBugsKilled = 0;

		// Only levels 1 and 10 show cutScene-label, at the start and after the final win, so only
		// those turn and move it into place.
		if (currentLevel==1 || currentLevel == 10)
		{
			GameObject.Find("cutScene-label").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);
			GameObject.Find("cutScene-label").GetComponent<RectTransform>().localPosition = new Vector3(55,0,0);

		}

		Debug.Log("Here goes code for story secuence...");
		// The board is built only after this coroutine reaches InitGame.
		StartCoroutine(CoInitLevelCutScene(currentLevel));
    }

	/// <summary>
	/// Level 1 shows the story label for 10 seconds before fading it out; other levels only fade
	/// the winner background and move straight on to InitGame.
	/// </summary>
	public IEnumerator CoInitLevelCutScene(int lv)
	{
		//main story CutScene for early stage
		if (lv==1)
		{
			GameObject.Find("cutScene-label").GetComponent<Animation>().Play("fadeInPlayersUI");
			yield return new WaitForSeconds(10f);
			GameObject.Find("cutScene-label").GetComponent<Animation>().Play("fadeOutPlayersUI");

			GameObject.Find("winnerBackground").GetComponent<Animation>().Play("fadeLabelOut");

		}
		else
		{
			GameObject.Find("winnerBackground").GetComponent<Animation>().Play("fadeLabelOut");
		}

		yield return new WaitForSeconds(0f);

		InitGame();


	}

    /// <summary>
    /// Linear remap of value from one range to another, with no clamping. Example: Map(5, 0, 10, 0,
    /// 1) gives (5 - 0) * 1 / 10 + 0 = 0.5.
    /// </summary>
    float Map(float value, float inMin, float inMax, float outMin, float outMax)
    {

        return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
    }

    /// <summary>
    /// Declared here but not read or written anywhere in this class.
    /// </summary>
    bool fAllowMoveH1;
    bool fAllowMoveV1;
    bool fAllowMoveH2;
    bool fAllowMoveV2;

    /// <summary>
    /// Screen positions where a touch began and where it ended; their difference decides the swipe
    /// direction.
    /// </summary>
    Vector2 posA1;
    Vector2 posB1;

    // Update is called once per frame
    void Update()
    {

		// Bar 1 gains 2 units per second, so it takes 5 seconds to reach 10 and a fill amount of
		// 1.
		if (fPoopBarDoFill1)
		{
			currentPoopBarAmount1 += Time.deltaTime*2;
			poopBar1.fillAmount = Map(currentPoopBarAmount1,0,10,0,1);

			if (poopBar1.fillAmount>=1)
			{
				fPoopBarDoFill1 = false;

				fPoopBarFull1 = true;

                // Showing the poop button means making its CanvasGroup opaque and able to take
                // clicks again; DoPoopOnAllPikunikus1 hides it the same way in reverse.
                GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = true;
                GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = true;
                GameObject.Find("poopButton1").GetComponent<CanvasGroup>().alpha = 1f;
			}

		}

		if (fPoopBarDoFill2)
		{
			// Bar 2 gains 1 unit per second, so it needs 10 seconds to fill; reaching full sets
			// only its flag and shows no button.
			currentPoopBarAmount2 += Time.deltaTime;
			poopBar2.fillAmount = Map(currentPoopBarAmount2,0,10,0,1);

			if (poopBar2.fillAmount>=1)
			{
				fPoopBarDoFill2 = false;

				fPoopBarFull2 = true;
			}

		}


        Touch[] myFingers = Input.touches;

        for (int i = 0; i < Input.touchCount; i++)
        {

            // Every begin is stored, even when the match is not active, but only an ended touch
            // can trigger an action.
            if (myFingers[i].phase == TouchPhase.Began)
            {

                posA1 = myFingers[i].position;

            }
            else if (myFingers[i].phase == TouchPhase.Ended)
            {

                posB1 = myFingers[i].position;

                if (fPartidaActiva)
                {


                    // Horizontal tests come first, so a diagonal swipe with more than 40 pixels of
                    // x travel counts as horizontal. Example: from (100,200) to (30,210) gives dx
                    // 70, a left move; from (100,200) to (110,100) gives dx -10 and dy 100, a
                    // bottom move.
                    if (posA1.x - posB1.x > 40)
                    {
                        //left
                        DoMoveLeftPikunikus1();

                    }
                    else if (posA1.x - posB1.x < -40)
                    {
                        //right
                        DoMoveRightPikunikus1();
                    }
                    else if (posA1.y - posB1.y > 40)
                    {
                        //bottom

                        DoMoveBottomPikunikus1();
                    }
                    else if (posA1.y - posB1.y < -40)
                    {
                        //top

                        DoMoveTopPikunikus1();
                    }
                    else
                    {
                        // A touch that moved 40 pixels or less on both axes counts as a tap and
                        // makes the players bite.
                        DoBiteOnAllPikunikus1();
                    }
                }

            }

        }

	}

	/// <summary>
	/// Calls Morder on each matching player and then plays one random bite sound.
	/// </summary>
	void DoBiteOnAllPikunikus1()
	{

		GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		if (pikunikus1Array!=null)
		{
			foreach (GameObject ply in pikunikus1Array)
			{

				// Only objects named exactly like an instance of a prefab called mainPlayerLevel
				// react; other objects with the mainPlayer tag are skipped.
				if ("mainPlayerLevel(Clone)" == ply.name)
				{
					ply.GetComponent<mainPlayer>().Morder();
				}

			}

			DoBiteSound();

		}


	}


	/// <summary>
	/// Same pattern as the other three move methods: find all mainPlayer-tagged objects, move each
	/// matching clone one way, then play the move sound once.
	/// </summary>
	void DoMoveRightPikunikus1()
	{

		GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		if (pikunikus1Array!=null)
		{
			foreach (GameObject ply in pikunikus1Array)
			{

				if ("mainPlayerLevel(Clone)" == ply.name)
				{
					ply.GetComponent<mainPlayer>().MoveToRight();
				}

			}

			GameObject.Find("moveSound").GetComponent<AudioSource>().Play();

		}


	}


	void DoMoveLeftPikunikus1()
	{

		GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		if (pikunikus1Array!=null)
		{
			foreach (GameObject ply in pikunikus1Array)
			{

				if ("mainPlayerLevel(Clone)" == ply.name)
				{
					ply.GetComponent<mainPlayer>().MoveToLeft();
				}

			}

			GameObject.Find("moveSound").GetComponent<AudioSource>().Play();

		}


	}


	void DoMoveTopPikunikus1()
	{

		GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		if (pikunikus1Array!=null)
		{
			foreach (GameObject ply in pikunikus1Array)
			{

				if ("mainPlayerLevel(Clone)" == ply.name)
				{
					ply.GetComponent<mainPlayer>().MoveToTop();
				}

			}

			GameObject.Find("moveSound").GetComponent<AudioSource>().Play();

		}


	}


	void DoMoveBottomPikunikus1()
	{

		GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		if (pikunikus1Array!=null)
		{
			foreach (GameObject ply in pikunikus1Array)
			{

				if ("mainPlayerLevel(Clone)" == ply.name)
				{
					ply.GetComponent<mainPlayer>().MoveToBottom();
				}

			}

			GameObject.Find("moveSound").GetComponent<AudioSource>().Play();
		}


	}

	/// <summary>
	/// Works only when bar 1 is full and the match is active; otherwise it plays the wrong sound
	/// and changes nothing.
	/// </summary>
	public void DoPoopOnAllPikunikus1()
	{

		//verificar si la barra ya llegó
		//si es asi, hacer que la barra se vacie
		//y que los pikunikus se caguen...

		if (fPoopBarFull1 && fPartidaActiva)
		{

			GameObject[] pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

			if (pikunikus1Array != null)
			{
				foreach (GameObject ply in pikunikus1Array)
				{

					if ("mainPlayerLevel(Clone)" == ply.name)
					{
						ply.GetComponent<mainPlayer>().DoPoopNow();
					}

				}

				GameObject.Find("huySound").GetComponent<AudioSource>().Play();
			}

			// Emptying the counter and setting the fill flag again starts a new 5-second refill in
			// Update.
			currentPoopBarAmount1 = 0f;
			fPoopBarDoFill1 = true;
			fPoopBarFull1 = false;

            // Hides and disables the button so it cannot be pressed again until the bar refills.
            GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = false;
            GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = false;
            GameObject.Find("poopButton1").GetComponent<CanvasGroup>().alpha = 0f;

		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();


		}
        



	}
    



    float posX1;
    float posX2;

    float posY1;
    float posY2;


    void DoMouseDown()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos.z = -10;



        posX1 = mousePos.x;
        posY1 = mousePos.y;

    }



    void DoMouseUp()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos.z = -10;



        posX2 = mousePos.x;
        posY2 = mousePos.y;


        if (posX2 - posX1 > 20)
        {
            //go right
        }
        else if (posX2 - posX1 < -20)
        {
            //go left

        }
        else if (posY2 - posY1 > 20)
        {
            //go top

        }
        else if (posY2 - posY1 < -20)
        {
            //go bottom

        }





    }
    


    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so the first play stores 1.
    /// </summary>
    public void SetNumPlays()
    {
        int cntPlays = PlayerPrefs.GetInt("cntPlays");
        cntPlays++;
        PlayerPrefs.SetInt("cntPlays", cntPlays);
    }

    /// <summary>
    /// Resets the hearts and bars, loads this level's background and starts the blanket sequence
    /// that leads to CreateBoard.
    /// </summary>
    public void InitGame()
    {
        SetNumPlays();

		// Setting fgirar to false on the cubeGrass component is its first step.
		GameObject.Find("cubeGrass").GetComponent<cubeGrass>().fgirar = false;


		GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("blanketIn");


        cntHearts1 = 1;
        cntHearts2 = 1;

		poopBar1.fillAmount = 0;
		poopBar2.fillAmount = 0;


        // All nine heart slots of both players start empty; AddPlayers later fills p1heart1 for
        // the first spawned player.
        GameObject.Find("p1heart1").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart2").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart3").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart4").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart5").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart6").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart7").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart8").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
        GameObject.Find("p1heart9").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));


	

		GameObject.Find("p2heart1").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart2").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart3").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart4").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart5").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart6").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart7").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart8").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		GameObject.Find("p2heart9").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));




        // The sprite path uses the level number, so level 3 loads sprites/background-3.
        GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("sprites/background-" + currentLevel.ToString(), typeof(Sprite));

		StartCoroutine(CoShakeBlanket());




    }

	/// <summary>
	/// Waits 3 seconds, shakes the blanket with a sound for 3 seconds, then grows it and starts
	/// CreateBoard, which itself waits another 0.5 seconds.
	/// </summary>
	public IEnumerator CoShakeBlanket()
	{
		yield return new WaitForSeconds(3f);

		GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("shakeBlanket");

		GameObject.Find("earthquakeSound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(3f);

		GameObject.Find("cubeBlanket").GetComponent<Animation>().Stop("shakeBlanket");
		GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("spriteBlanketGrow");

		GameObject.Find("popUpBlanketSound").GetComponent<AudioSource>().Play();

		StartCoroutine(CreateBoard());

	}


	public GameObject prefFirework;

	/// <summary>
	/// Starts ten firework coroutines, each with its own random delay, so the bursts spread out
	/// over time.
	/// </summary>
	public void DoFireworks()
	{
		for (int i=0;i<10;i++)
		{
			// Random.Range with int arguments excludes the upper bound, so each delay is a whole
			// number of seconds from 0 to 4.
			float waitTime = Random.Range(0, 5);

			StartCoroutine(FireFireBall(waitTime));
		}
	}

	public IEnumerator FireFireBall(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// Int overload again: x is a whole number from 1 to 9, and every firework starts at y =
		// -2.
		float posX = Random.Range(1, 10);

		Instantiate(prefFirework, new Vector3(posX, -2, 0), Quaternion.Euler(0,0,0));

	}




	/// <summary>
	/// Sets the caption text before the fade-in animation plays, so the new text is shown as it
	/// appears.
	/// </summary>
	public void ShowInfoCaption(string text)
	{
		GameObject.Find("infoCaptionText").GetComponent<Text>().text = text;
		GameObject.Find("infoCaption").GetComponent<Animation>().Play("fadeInInfoCaption");
	}

	
	/// <summary>
	/// Bricks fill x 4..6 across the full height, two of them are then turned into bombs, and three
	/// green bugs sit in the last column.
	/// </summary>
	void DoBoardLevel1()
	{
		skinBrick = 1;

		//ladrillos
		for (int j = 4; j < 7; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}

		board[4, 0] = 4;


		board[6, 6] = 4;

		board[10, 2] = 6;
		board[10, 3] = 6;
		board[10, 4] = 6;

	}


	/// <summary>
	/// Builds on the level 1 brick block with brick columns at y 1 and 5, hearts, and a full bomb
	/// row at x 6 that replaces that row's bricks.
	/// </summary>
	void DoBoardLevel2()
	{
		skinBrick = 2;

		//ladrillos
		for (int j = 4; j < 7; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}

		for (int j=0;j<4;j++)
		{
			board[j, 1] = 1;
			board[j, 5] = 1;
		}


		board[3, 3] = 2;

		board[0, 6] = 2;
		board[0, 0] = 2;


		for (int i=0;i<7;i++)
		{
			board[6, i] = 4;
		}

		board[2, 5] = 4;
		board[2, 1] = 4;


		board[10, 2] = 6;
		board[10, 3] = 6;
		board[10, 4] = 6;

		board[1, 0] = 6;
		board[1, 6] = 6;

	}


	/// <summary>
	/// The brick at [3,3] and most of the brick block are later replaced: the bomb rows at x 5 and
	/// 6 leave bricks only at x 4, apart from the heart at [4,3].
	/// </summary>
	void DoBoardLevel3()
	{
		skinBrick = 3;

        //ladrillos
		for (int j = 4; j < 7; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}

		board[3, 3] = 1;


		for (int j=0;j<4;j++)
		{
			board[j, 1] = 1;
			board[j, 5] = 1;
		}


		board[2, 3] = 2;
		board[4, 3] = 2;


		for (int i=0;i<7;i++)
		{
			board[6, i] = 4;
		}

		for (int i=0;i<7;i++)
		{
			board[5, i] = 4;
		}

		board[10, 2] = 6;
		board[10, 3] = 6;
		board[10, 4] = 6;


		board[1, 0] = 7;
		board[1, 6] = 7;




	}

	/// <summary>
	/// The bomb row at x 3 replaces the brick written at [3,3], and the later zeros at [3,2] and
	/// [6,2] leave a gap in each bomb row.
	/// </summary>
	void DoBoardLevel4()
	{
		skinBrick = 4;

        //ladrillos
		for (int j = 4; j < 7; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}



        for (int i=0;i<3;i++)
        {
            board[i, 4] = 1;
        }


		board[3, 3] = 1;




		// These two hearts replace bricks inside the brick block.
		board[4, 2] = 2;
		board[5, 2] = 2;


		for (int i=0;i<7;i++)
		{
			board[3, i] = 4;
		}

		for (int i=0;i<7;i++)
		{
			board[6, i] = 4;
		}

		// Zero is the empty code, so these cells get no object.
		board[3, 2] = 0;
		board[6, 2] = 0;

		for (int i=0;i<7;i++)
		{
			board[10, i] = 6;
		}


		board[0, 6] = 7;
		board[9, 6] = 7;
		board[9, 0] = 7;

	}

	/// <summary>
	/// Bricks span x 4..7, but bomb rows at x 3, 5 and 7 replace some of them, leaving brick rows
	/// only at x 4 and 6.
	/// </summary>
	void DoBoardLevel5()
	{
		skinBrick = 8;

        //ladrillos
		for (int j = 4; j < 8; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}


		board[3, 3] = 1;


		for (int i=0;i<7;i++)
		{
			board[3, i] = 4;
		}


		for (int i=0;i<7;i++)
		{
			board[5, i] = 4;
		}

		for (int i=0;i<7;i++)
		{
			board[7, i] = 4;
		}



		board[1, 4] = 3;



		board[10, 6] = 2;
		board[10, 0] = 2;

		board[10, 2] = 7;
		board[10, 3] = 7;
		board[10, 4] = 7;

	}

	/// <summary>
	/// The bomb block over x 3..5 replaces the single brick at [3,3].
	/// </summary>
	void DoBoardLevel6()
	{
        skinBrick = 10;

        //ladrillos
		for (int j = 6; j < 8; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}


		board[3, 3] = 1;


		for (int j = 3; j < 6; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 4;
			}

		}



		board[9, 6] = 4;
		board[9, 0] = 4;

		board[7, 6] = 4;
		board[7, 0] = 4;


		board[1, 1] = 3;


		board[4, 6] = 2;
		board[4, 0] = 2;


		board[2, 2] = 6;
		board[2, 4] = 6;


		board[10, 2] = 7;
		board[10, 3] = 7;
		board[10, 4] = 7;

	}

	/// <summary>
	/// Blue bugs fill the last three rows completely, 21 of them; chilis at x 6 replace bricks.
	/// </summary>
	void DoBoardLevel7()
	{
		skinBrick = 12;

        //ladrillos
		for (int j = 4; j < 7; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}



		// Runs after the bricks, but rows 8..10 held no bricks, so nothing is replaced here.
		for (int j = 8; j < 11; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 7;
			}

		}

		board[2, 3] = 5;


		board[6, 6] = 5;
		board[6, 0] = 5;


		board[5, 6] = 4;
		board[5, 0] = 4;


	}

	/// <summary>
	/// The bomb column at y 3 replaces bricks, and the later chili at [5,3] and pill at [3,3]
	/// replace two of those bombs.
	/// </summary>
	void DoBoardLevel8()
	{
        skinBrick = 18;

        //ladrillos
		for (int j = 2; j < 9; j++)
		{
			for (int i = 0; i < 7; i++)
			{
				board[j, i] = 1;
			}

		}


		for (int i = 3; i < 9; i++)
		{
			board[i, 3] = 4;
		}


		board[7, 6] = 4;
		board[7, 0] = 4;


		board[5, 5] = 4;
		board[5, 1] = 4;


		for (int i=0;i<7;i++)
		{
			board[9, i] = 8;
		}

		for (int i=0;i<7;i++)
		{
			board[10, i] = 7;
		}


		board[5, 3] = 5;


		board[3, 3] = 3;


		board[4, 6] = 2;
		board[4, 0] = 2;


	}

	/// <summary>
	/// The only builder with no full brick block from x 4; many later writes replace bombs or
	/// bricks with bugs, chilis and a pill.
	/// </summary>
	void DoBoardLevel9()
	{
		skinBrick = 19;


		for (int i=0;i<6;i++)
		{
			board[1, i] = 4;
		}


		for (int i=1;i<7;i++)
		{
			board[3, i] = 4;
		}


		for (int i=0;i<6;i++)
		{
			board[5, i] = 4;
		}



		for (int j=8;j<11;j++)
		{
			for (int i=2;i<5;i++)
			{
				board[j, i] = 4;
			}
		}



        board[3, 6] = 1;


        // Here i is the first index (x) and j the second (y), the reverse of the other loops.
        for (int i=6;i<8;i++)
        {
			for (int j=0;j<7;j++)
			{
				board[i, j] = 1;
			}
        }



		board[0, 0] = 5;
		board[6, 1] = 5;


		board[1, 6] = 8;

		for (int i=2;i<5;i++)
		{
			board[2, i] = 8;
		}


		for (int i=2;i<5;i++)
		{
			board[4, i] = 7;
		}


		// These green bugs replace two of the bombs in the block written above.
		for (int i=9;i<11;i++)
		{
			board[i, 3] = 6;
		}


		for (int j=8;j<11;j++)
		{
			for (int i=0;i<2;i++)
			{
				board[j, i] = 7;
			}
		}



		for (int j=8;j<11;j++)
		{
			for (int i=5;i<7;i++)
			{
				board[j, i] = 8;
			}
		}


		board[7, 1] = 3;


		board[2, 6] = 2;
		board[4, 6] = 2;
		board[2, 0] = 2;


	}

	/// <summary>
	/// Bombs form an outline along y 0, y 5 and x 1, with blue bugs inside it and red bugs along y
	/// 6.
	/// </summary>
	void DoBoardLevel10()
	{
		skinBrick = 24;

		board[0, 2] = 5;
		board[0, 0] = 6;


		for (int i=1;i<11;i++)
		{
			board[i, 6] = 8;
		}


		for (int j=2;j<6;j++)
		{
			for (int i=1;i<5;i++)
			{
				board[j, i] = 7;
			}
		}


		for (int i=1;i<10;i++)
		{
			board[i, 5] = 4;
		}


		for (int i=1;i<10;i++)
		{
			board[i, 0] = 4;
		}

		for (int i=0;i<6;i++)
		{
			board[1, i] = 4;
		}


		board[0, 1] = 4;


		for (int j=7;j<9;j++)
		{
			for (int i=1;i<5;i++)
			{
				board[j, i] = 1;
			}
		}


		board[9, 3] = 2;
		board[9, 2] = 2;
		board[9, 1] = 2;


		board[10, 0] = 3;


	}



    /// <summary>
    /// Fills the board for currentLevel, then spawns every non-empty cell as a delayed coroutine
    /// and finally schedules AddPlayers.
    /// </summary>
    public IEnumerator CreateBoard()
    {

        yield return new WaitForSeconds(0.5f);

		// A level outside 1..10 leaves the board all zeros, so no items spawn and skinBrick keeps
		// its current value.
		switch(currentLevel)
		{
			case 1:
				DoBoardLevel1();
				
				break;
			case 2:
				DoBoardLevel2();
				
				break;

			case 3:
				DoBoardLevel3();
				
				break;
			case 4:
				DoBoardLevel4();
				
				break;
			case 5:
				DoBoardLevel5();
				
				break;
			case 6:
				DoBoardLevel6();
				
				break;

			case 7:
				DoBoardLevel7();
				
				break;

			case 8:
				DoBoardLevel8();
				
				break;

			case 9:
				DoBoardLevel9();
				
				break;

	        case 10:
	            DoBoardLevel10();

	            break;


		}



		//change queen sprite according to skin!
		GameObject.Find("queen").transform.Find("body").GetComponent<SpriteRenderer>().sprite = sharedGameData.dictSpritesBricks["bricks_" + skinBrick.ToString()];


		// Each spawned cell adds 0.05 seconds. Example: level 1 has 24 non-empty cells, so the
		// last item waits about 1.15 seconds and the delay ends near 1.2.
		float delayTime = 0;

		for (int j = 0; j < 11; j++)
		{
			for (int i = 0; i < 7; i++)
			{

				// The row index j and column index i are passed on as the coroutines' i and j,
				// which they use as world x and y.
				if (board[j, i] == 1)
				{
					//spawn brick

					StartCoroutine(AddBrick(delayTime, j, i, skinBrick));
					delayTime+=0.05f;


				}
				else if (board[j, i] == 2)
				{
					//spawn heart

					StartCoroutine(AddHeart(delayTime, j, i));
					delayTime+=0.05f;


				}
				else if (board[j, i] == 3)
				{
					//spawn blue pill

					StartCoroutine(AddPill(delayTime, j, i));
					delayTime+=0.05f;

				}
				else if (board[j, i] == 4)
				{
					//spawn bomb

					StartCoroutine(AddBomb(delayTime, j, i));
					delayTime+=0.05f;

				}		
				else if (board[j, i] == 5)
				{
					//spawn chili

					StartCoroutine(AddChili(delayTime, j, i));
					delayTime+=0.05f;

				}
				else if (board[j, i] == 6)
				{
					//spawn bug

					StartCoroutine(AddBugGreen(delayTime, j, i));
					delayTime+=0.05f;


				}
				else if (board[j, i] == 7)
				{
					//spawn bug

					StartCoroutine(AddBugBlue(delayTime, j, i));
					delayTime+=0.05f;


				}
				else if (board[j, i] == 8)
				{
					//spawn bug

					StartCoroutine(AddBugRed(delayTime, j, i));
					delayTime+=0.05f;


				}


			}
		}

		// One more second, so in the level 1 example the players appear at about 2.2 seconds,
		// about a second after the last item.
		delayTime+=1;
		StartCoroutine(AddPlayers(delayTime));


		// Turns the caption so that later ShowInfoCaption calls display rotated.
		GameObject.Find("infoCaption").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);



    }


	/// <summary>
	/// Each Add coroutine waits its own delay, spawns its prefab at the cell position with this
	/// object's rotation and plays a random spawn sound.
	/// </summary>
	public IEnumerator AddChili(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(chiliPref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();
	}

	public IEnumerator AddBugGreen(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(bugGreenPref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();
	}

	public IEnumerator AddBugBlue(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(bugBluePref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();
	}

	public IEnumerator AddBugRed(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(bugRedPref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();
	}



	/// <summary>
	/// The sprite comes from the skinBrick field, so every brick in the level shares one skin.
	/// </summary>
	public IEnumerator AddBrick(float waitTime, int i, int j, int k)
    {
        yield return new WaitForSeconds(waitTime);
		// Keeps only the latest spawned brick; each spawn replaces the previous reference.
		gBrickPref = Instantiate(brickPref, new Vector3(i, j, 0), transform.rotation);


		gBrickPref.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = sharedGameData.dictSpritesBricks["bricks_" + skinBrick.ToString()];


		// Each brick spawned here gets the skin id "story".
		gBrickPref.GetComponent<brick>().skinID = "story";
		DoSpawnSound();


    }

	public IEnumerator AddBomb(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(bombPref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();


	}


	public IEnumerator AddHeart(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		// Hearts alone are spawned at a fixed -90 degree z rotation instead of this object's
		// rotation.
		Instantiate(heartPref, new Vector3(i, j, 0), Quaternion.Euler(0,0,-90));
		DoSpawnSound();

	}

	public IEnumerator AddPill(float waitTime, int i, int j)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(bluePillPref, new Vector3(i, j, 0), transform.rotation);
		DoSpawnSound();
	}



    /// <summary>
    /// The players UI fades in at once, while the player spawn waits for the delay worked out in
    /// CreateBoard.
    /// </summary>
    public IEnumerator AddPlayers(float waitTime)
    {


		GameObject.Find("playersUI").GetComponent<Animation>().Play("fadeInPlayersUI");


        yield return new WaitForSeconds(waitTime);


        GameObject.Find("p1heart1").GetComponent<Animation>().Play("shake");
        // The first filled heart stands for the one player spawned below, matching how the heart
        // methods count mainPlayer-tagged objects.
        GameObject.Find("p1heart1").GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heart-small-activated", typeof(Sprite));


		GameObject.Find("p1icon").GetComponent<Image>().sprite = sharedGameData.dictSpritesBricks["bricks_0"];
		GameObject.Find("p1icon").GetComponent<Animation>().Play("shake");



		Instantiate(player1Pref, new Vector3(0, 3, 0), transform.rotation);


		GameObject.Find("queen").GetComponent<Animation>().Play("spawnedPlayer2Bottom");

		DoSpawnSound();

		// Background music starts only when the shared mute flag is off.
		if (!sharedGameData.fMute)
		{
			GameObject.Find("fondoSound").GetComponent<AudioSource>().Play();

		}

		// The text is a fixed prefix plus the level number, so level 4 shows "Level 1 - 4".
		ShowInfoCaption("Level 1" + " - " + currentLevel.ToString());


		yield return new WaitForSeconds(2f);

		// Input and both poop bars start 2 seconds after the spawn.
		fPartidaActiva = true;
		fPoopBarDoFill1 = fPoopBarDoFill2 = true;

	}

	/// <summary>
	/// The int overload returns 0 to 3, so each of the four spawn sounds can play.
	/// </summary>
	public void DoSpawnSound()
	{

		int r = Random.Range(0, 4);
		switch (r)
		{
		case 0:
			GameObject.Find("spawn1Sound").GetComponent<AudioSource>().Play();

			break;
		case 1:
			GameObject.Find("spawn2Sound").GetComponent<AudioSource>().Play();

			break;
		case 2:
			GameObject.Find("spawn3Sound").GetComponent<AudioSource>().Play();

			break;
		case 3:
			GameObject.Find("spawn4Sound").GetComponent<AudioSource>().Play();

			break;
		}
	}


	public void ExitGame()
	{

	}




    /// <summary>
    /// Shows the transition sprite for half a second, then hides it again.
    /// </summary>
    public IEnumerator RemoveTransitionSprite()
    {

        GameObject.Find("transitionSprite").GetComponent<SpriteRenderer>().enabled = true;



        yield return new WaitForSeconds(0.5f);



        GameObject.Find("transitionSprite").GetComponent<SpriteRenderer>().enabled = false;

    }




	private void DoBiteSound()
	{

		// The int overload returns 1 to 7, one case for each bite sound.
		int r = Random.Range(1, 8);
		switch (r)
		{
		case 1:
			GameObject.Find("b1Sound").GetComponent<AudioSource>().Play();

			break;
		case 2:
			GameObject.Find("b2Sound").GetComponent<AudioSource>().Play();

			break;
		case 3:
			GameObject.Find("b3Sound").GetComponent<AudioSource>().Play();

			break;
		case 4:
			GameObject.Find("b4Sound").GetComponent<AudioSource>().Play();

			break;
		case 5:
			GameObject.Find("b5Sound").GetComponent<AudioSource>().Play();

			break;
		case 6:
			GameObject.Find("b6Sound").GetComponent<AudioSource>().Play();

			break;
		case 7:
			GameObject.Find("b7Sound").GetComponent<AudioSource>().Play();

			break;
		}


	}


    /// <summary>
    /// Fills hearts 1 up to the count of mainPlayer-tagged objects and shakes the last one.
    /// Example: with 3 players, hearts 1 to 3 are filled and heart 3 shakes.
    /// </summary>
    public void DoGainHeartLogic()
    {

		pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");

		for (int i=1;i<=pikunikus1Array.Length;i++)
		{
			GameObject.Find("p1heart" + i.ToString()).GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heart-small-activated", typeof(Sprite));

		}

		GameObject.Find("p1heart" + pikunikus1Array.Length.ToString()).GetComponent<Animation>().Play("shake");
    }



	/// <summary>
	/// Restarts the heart update after any still running, so two quick losses give one update that
	/// counts the players once.
	/// </summary>
	public void DoLoseHeartLogic()
	{
        GameObject.Find("TimeManager").GetComponent<TimeManager>().DoSlowMotion(0.5f, 0.5f);


		if (coroutineLoseHeart != null)
		{
			StopCoroutine(coroutineLoseHeart);
		}

		coroutineLoseHeart = StartCoroutine(CoDoLoseHeartLogic());


    }



	Coroutine coroutineLevelLost;
	Coroutine coroutineLoseHeart;

	/// <summary>
	/// Waits half a second so the count is taken after the lost player has had time to leave the
	/// scene.
	/// </summary>
	IEnumerator CoDoLoseHeartLogic()
	{
		GameObject.Find("moriSound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);

		pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		int pLength = pikunikus1Array.Length;



		// Empties the slots above the player count, working down from 9. Example: 3 players empty
		// hearts 9 to 4; 0 players empty all nine.
		for (int i=9;i>pLength;i--)
		{
			GameObject.Find("p1heart" + i.ToString()).GetComponent<Image>().sprite = (Sprite)Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite));
		}

		if (pLength>0)
		{
			GameObject.Find("p1heart" + pLength.ToString()).GetComponent<Animation>().Play("shake");
		}


        // With no player left and the match still active, the lost screen starts; a lost screen
        // already running is stopped first.
        if (pLength <= 0)
		{
			if (fPartidaActiva)
			{
			    if (coroutineLevelLost != null)
				{
					StopCoroutine(coroutineLevelLost);

				}

				coroutineLevelLost = StartCoroutine(DoLevelLostScreen());				
			}

		}


	}


	/// <summary>
	/// Plays a bug death sound right away and checks for the win after a delay.
	/// </summary>
	public void CheckLevelWon()
	{
		DoBugSound();

		coroutineCheckLevelWon = StartCoroutine(CoCheckLevelWon());

    }

	Coroutine coroutineDoLevelCompleted;
	Coroutine coroutineCheckLevelWon;

	 /// <summary>
	 /// The 0.8 second wait gives the last bug time to leave the scene before bugs are counted.
	 /// </summary>
	 private IEnumerator CoCheckLevelWon()
    {

		yield return new WaitForSeconds(0.8f);

		bugsArray = GameObject.FindGameObjectsWithTag("bug");

		// The completed screen starts when no object tagged bug is left, unless the lost screen
		// has already ended the match.
		if (bugsArray.Length <= 0 && !fLevelCompleted && fPartidaActiva)
		{
			coroutineDoLevelCompleted = StartCoroutine(DoLevelCompletedScreen());

		}



    }




	/// <summary>
	/// Both jingles use PlayOneShot on the timer source, so they can overlap whatever that source
	/// is playing.
	/// </summary>
	void PlaySoundYouLose()
	{
		AudioClip audio = (AudioClip)Resources.Load("sounds/lose", typeof(AudioClip));
		GameObject.Find("timerSound").GetComponent<AudioSource>().PlayOneShot(audio);
	}

	void PlaySoundWiner()
	{
		AudioClip audio = (AudioClip)Resources.Load("sounds/winer", typeof(AudioClip));
		GameObject.Find("timerSound").GetComponent<AudioSource>().PlayOneShot(audio);
	}



	/// <summary>
	/// Ends the match at once, then takes 1 + 3 + 2 = 6 seconds of label animation before the map
	/// scene loads.
	/// </summary>
	IEnumerator DoLevelLostScreen()
	{

		// Clearing these flags stops input, bar filling and poop use before the waits begin.
		fPartidaActiva = false;
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		fPoopBarFull1 = fPoopBarFull2 = false;
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0f;
        GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = false;
        GameObject.Find("poopButton2").GetComponent<CanvasGroup>().ignoreParentGroups = false;
        GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = false;
        GameObject.Find("poopButton2").GetComponent<CanvasGroup>().blocksRaycasts = false;

		GameObject.Find("fondoSound").GetComponent<AudioSource>().Stop();

		yield return new WaitForSeconds(1f);

		PlaySoundYouLose();

		//hide UI
		GameObject.Find("playersUI").GetComponent<Animation>().Play("fadeOutPlayersUI");


		//labelUI
		GameObject.Find("winnerCaption").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find("winnerBackground").GetComponent<Animation>().Play("fadeLabel");


		GameObject.Find("tryagain-label").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		GameObject.Find("tryagain-label").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);



		//animate UI label
		GameObject.Find("tryagain-label").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find("tryagain-label").GetComponent<Animation>().Play("fadeInPlayersUI");

		//wait for 3 seconds
		yield return new WaitForSeconds(3f);



		//hide UI label 
		GameObject.Find("tryagain-label").GetComponent<Animation>().Play("fadeOutPlayersUI");


		yield return new WaitForSeconds(2f);


		// Runs only on a lost level in this class.
		DoAds();

		SceneManager.LoadScene("map1", LoadSceneMode.Single);	


	}


	/// <summary>
	/// Counts calls in sharedGameData.cntAds; the fifth call resets it to 0 and shows an ad, so
	/// calls 1 to 4 show nothing.
	/// </summary>
	private void DoAds()
	{
		sharedGameData.cntAds++;


		if (sharedGameData.cntAds>=5)
		{
			sharedGameData.cntAds = 0;

			Advertisement.Show();


		}
	}


	/// <summary>
	/// Set true by the completed screen; CoCheckLevelWon tests it so the screen starts only once.
	/// </summary>
	bool fLevelCompleted = false;

	/// <summary>
	/// Saves progress first, then stops the match and plays 2 + 7 + 3 = 12 seconds of victory
	/// effects before leaving the scene.
	/// </summary>
	IEnumerator DoLevelCompletedScreen()
	{

		fLevelCompleted = true;



		int blanketOrNot = PlayerPrefs.GetInt("blanket" + currentLevel.ToString());
		int maxBlankets = PlayerPrefs.GetInt("blanketCount");


		// A level's blanket is counted only the first time it is completed; a replay finds the
		// flag already 1 and leaves blanketCount alone.
		if (blanketOrNot!=1)
		{

			PlayerPrefs.SetInt("blanket" + currentLevel.ToString(),1);

			maxBlankets++;
			PlayerPrefs.SetInt("blanketCount",maxBlankets);



			ShowInfoCaption("Blanket unlocked");


			GameObject.Find("hsSound").GetComponent<AudioSource>().Play();

		}

		PlayerPrefs.SetInt("Lv" + currentLevel.ToString() + "completed",1);
		// Unlocks the next level by number, so completing level 10 writes Lv11unlocked.
		PlayerPrefs.SetInt("Lv" + (currentLevel + 1).ToString() + "unlocked",1);



		fPartidaActiva = false;
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		fPoopBarFull1 = fPoopBarFull2 = false;
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0f;

        GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = false;
        GameObject.Find("poopButton2").GetComponent<CanvasGroup>().ignoreParentGroups = false;
        GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = false;
        GameObject.Find("poopButton2").GetComponent<CanvasGroup>().blocksRaycasts = false;

        GameObject.Find("fondoSound").GetComponent<AudioSource>().Stop();

		GameObject.Find("finalBiteSound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(2f);

		//hide UI
		GameObject.Find("playersUI").GetComponent<Animation>().Play("fadeOutPlayersUI");

		//labelUI
		GameObject.Find("winnerCaption").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find("winnerBackground").GetComponent<Animation>().Play("fadeLabel");



		PlaySoundWiner();

		ParticleSystem ps = GameObject.Find("foodRain").GetComponent<ParticleSystem>();
		ps.Play();


		//animateLabelVictory
		GameObject.Find("completed-label").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		GameObject.Find("completed-label").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);

		GameObject completedLabel = GameObject.Find("completed-label");
		completedLabel.transform.Find("bodyCompleted").GetComponent<Image>().sprite = sharedGameData.dictSpritesBricks["bricks_" + skinBrick.ToString()];


		//animate UI label
		completedLabel.GetComponent<CanvasGroup>().alpha = 1;
		completedLabel.GetComponent<Animation>().Play("fadeInPlayersUI");


		//fire particles effects
		DoFireworks();



		//wait for 7 seconds
		yield return new WaitForSeconds(7f);

		//hide UI label
		GameObject.Find("completed-label").GetComponent<Animation>().Play("fadeOutPlayersUI");


		yield return new WaitForSeconds(3f);





		// Level 10 shows the closing cutscene for another 12 seconds before loading the map.
		if (currentLevel!=10)
		{
			//back to map1 again
			SceneManager.LoadScene("map1", LoadSceneMode.Single);		
		}
		else
		{
			StartCoroutine(CoInitMapCompletedScene());
		}

	}


	/// <summary>
	/// Shows the story label for 10 seconds, fades it out, and loads the map 2 seconds later.
	/// </summary>
	public IEnumerator CoInitMapCompletedScene()
	{

		GameObject.Find("cutScene-label").GetComponent<Animation>().Play("fadeInPlayersUI");
		yield return new WaitForSeconds(10f);
		GameObject.Find("cutScene-label").GetComponent<Animation>().Play("fadeOutPlayersUI");


		yield return new WaitForSeconds(2f);
		SceneManager.LoadScene("map1", LoadSceneMode.Single);		


	}


	void DoBugSound()
	{
		// The int overload returns 0 to 4, covering all five bug death sounds.
		int r = Random.Range(0, 5);
		switch (r)
		{
		case 0:
			GameObject.Find("bugDeath1Sound").GetComponent<AudioSource>().Play();

			break;
		case 1:
			GameObject.Find("bugDeath2Sound").GetComponent<AudioSource>().Play();

			break;
		case 2:
			GameObject.Find("bugDeath3Sound").GetComponent<AudioSource>().Play();

			break;
		case 3:
			GameObject.Find("bugDeath4Sound").GetComponent<AudioSource>().Play();

			break;
		case 4:
			GameObject.Find("bugDeath5Sound").GetComponent<AudioSource>().Play();

			break;
		}
	}

}
