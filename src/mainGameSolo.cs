/*
 * Runs one solo match of a grid game: it builds a random board of items and bugs on an 11 by 7
 * grid, turns swipes and taps into moves or bites for the player objects, and tracks score, a
 * timed kill multiplier, a filling ability bar, hearts and levels. Start resets state and calls
 * InitGame, whose blanket coroutine starts CreateBoard. CreateBoard fills the int board through
 * DoBoard, spawns each cell's prefab on a staggered delay and ends in AddPlayers, which opens
 * input by setting fPartidaActiva. Each bug kill reaches CheckLevelWon, and once no bug is left
 * DoLevelCompletedScreen clears the board, sends a fork wave and rebuilds through CreateBoard
 * again. When no tagged player is left, CoDoLoseHeartLogic stops any pending build or completion,
 * and DoLevelLostScreen saves the score, may show an ad and loads the menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class mainGameSolo : MonoBehaviour
{
	/// <summary>
	/// Starts at 1 in Start and rises by one in DoLevelCompletedScreen; it drives item and bug
	/// counts in DoBoard and the fork count of each wave.
	/// </summary>
	public int							currentLevel;
	/// <summary>
	/// Scratch results of tag searches; each is refilled right before it is read, so none carries
	/// state between calls.
	/// </summary>
	GameObject[] bugsArray;
	GameObject[] pikunikus1Array;
	GameObject[] poopArray;
	GameObject[] bombArray;
	GameObject[] bricksArray;
	GameObject[] heartsArray;
	GameObject[] bluePillsArray;
	GameObject[] chilisArray;
	GameObject[] giftArray;
	int score;
	/// <summary>
	/// Fork count of the current wave, set in DoLevelCompletedScreen and read later by ForksAttack,
	/// so it must be set before ForksWarning is called.
	/// </summary>
	int amoForks;
	/// <summary>
	/// Becomes true once the first board spawns the player prefab; later boards reuse that player
	/// and skip the first-time UI, heart and music steps.
	/// </summary>
	bool fPlayerAdded;
   
	// Singleton
	static mainGameSolo Instance;
    /// <summary>
    /// Awake runs before any Start, so Get already returns this instance when other scripts start;
    /// a second instance would replace the first.
    /// </summary>
    void Awake(){
        Instance = this;
    }
    
    /// <summary>
    /// Returns the instance stored in Awake, or null if no Awake has run yet.
    /// </summary>
    public static mainGameSolo Get(){
        return Instance;
    }

	public GameObject prefPuff;

	public GameObject player1Pref;
	public GameObject player2Pref;
	public GameObject brickPref;
	/// <summary>
	/// Holds the brick most recently spawned by AddBrick, not a prefab.
	/// </summary>
	GameObject gBrickPref;
	public GameObject bluePillPref;
	public GameObject chiliPref;
	public GameObject heartPref;
	public GameObject bombPref;
	/// <summary>
	/// Gates swipe and tap input and the ability button; AddPlayers sets it, and the lost screen or
	/// the end of a fork wave clears it.
	/// </summary>
	public bool fPartidaActiva;

	public GameObject bugGreenPref;
	public GameObject bugBluePref;
	public GameObject bugRedPref;
	public GameObject forkPref;

	public GameObject giftBoxPref;

	/// <summary>
	/// Set once no tagged player is left; CreateBoard checks it and queues no items afterwards.
	/// </summary>
	bool playerIsDeath;

	public int bugsToKill;
	public int cntBugsKilled;

	public int skinBrick;
	public int cntHearts1;
	public int cntHearts2;
	public Image poopBar1;
	public Image poopBar2;
	/// <summary>
	/// Ability bar progress; Update maps the range 0 to 10 onto the bar fill from 0 to 1.
	/// </summary>
	float currentPoopBarAmount1;
	float currentPoopBarAmount2;
	/// <summary>
	/// DoFill flags let Update grow a bar; Full flags mark a bar that is ready to spend.
	/// </summary>
	bool fPoopBarDoFill1;
	bool fPoopBarDoFill2;
	bool fPoopBarFull1;
	bool fPoopBarFull2;

	public GameObject prefFirework;

	/// <summary>
	/// Handles kept so running sequences can be stopped: a loss stops the board build and the level
	/// completion, and a new heart loss stops the previous one.
	/// </summary>
	Coroutine coroutineLevelLost;
	Coroutine coroutineLoseHeart;
	Coroutine coroutineCreateBoard;
	Coroutine coroutineDoLevelCompleted;
	Coroutine coroutineCheckLevelWon;

	/// <summary>
	/// Allows only one completion per board; DoLevelCompletedScreen sets it and only AddPlayers
	/// clears it when the next board opens.
	/// </summary>
	bool fLevelCompleted;
	float posX1;
	float posX2;
	float posY1;
	float posY2;
	bool fAllowMoveH1;
	bool fAllowMoveV1;
	bool fAllowMoveH2;
	bool fAllowMoveV2;
	/// <summary>
	/// Seconds since the last kill while a bonus is on; once it passes 5 the multiplier drops back
	/// to 0.
	/// </summary>
	float cntTimer;
	/// <summary>
	/// Kill streak level from 0 to 7; each kill scores 2 to the power of the level held before that
	/// kill.
	/// </summary>
	int cntMultiplicator;
	bool fOnBonus;

	public Text multiplicatorText1;
	public Text multiplicatorText2;
	Color bonusColor;
	/// <summary>
	/// Touch start and end points for swipe detection in Update; all touches share this one pair.
	/// </summary>
	Vector2 posA1;
	Vector2 posB1;
	/// <summary>
	/// Counts the boards built; on every tenth one DoBonusBoard replaces the layout.
	/// </summary>
	int cntForBonusBoard;
    // Use this for initialization
    void Start()
    {
		// init vars
		cntForBonusBoard = 0;
		// A black score shadow marks the no-bonus state; Update sets it back to black when a bonus
		// expires.
		GameObject.Find("scoreShadow").GetComponent<Image> ().color = new Color(0,0,0,1);
		multiplicatorText1 =  GameObject.Find("multiplicatorText1").GetComponent<Text>();
		multiplicatorText2 =  GameObject.Find("multiplicatorText2").GetComponent<Text>();
		fOnBonus = false;
		cntTimer = cntMultiplicator = 0;
		fLevelCompleted = false;
		score = 0;
		playerIsDeath = false;
		currentLevel = 1;
		fPlayerAdded = false;
		// Hides any win or lose banner and the transition sprite that could be visible on entry.
		GameObject.Find ("winnerBackground").GetComponent<Animation>().Play ("fadeLabelOut");
		GameObject.Find ("transitionSprite").GetComponent<SpriteRenderer>().enabled = false;

		cntHearts1 = 1;
		cntHearts2 = 1;
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0;
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		fPoopBarFull1 = fPoopBarFull2 = false;
		cntBugsKilled = 0;

		// Runs last, after the reset, since InitGame starts the timed chain that ends with a new
		// board and player.
		InitGame ();
    }

	/// <summary>
	/// Linear remap without clamping; for example 5 in the range 0 to 10 maps to 0.5 in the range 0
	/// to 1. The input range must not be empty, or the division is by zero.
	/// </summary>
	float Map(float value, float inMin, float inMax, float outMin, float outMax){
		return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
	}

	/// <summary>
	/// Sets the kill target for levels 1 to 10. From level 11 on, bugsToKill keeps the level-10
	/// value of 28. Level completion in CoCheckLevelWon counts bugs left on the board, not this
	/// number.
	/// </summary>
	void BugsToKill(){
		switch (currentLevel) {
		case 1:
			bugsToKill = 3;
			break;
		case 2:
			bugsToKill = 5;
			break;
		case 3:
			bugsToKill = 5;
			break;
		case 4:
			bugsToKill = 10;
			break;
		case 5:
			bugsToKill = 3;
			break;
		case 6:
			bugsToKill = 5;
			break;
		case 7:
			bugsToKill = 21;
			break;
		case 8:
			bugsToKill = 14;
			break;
		case 9:
			bugsToKill = 21;
			break;
		case 10:
			bugsToKill = 28;
			break;
		default:
			break;
		}
	}

    // Update is called once per frame
	void Update ()
	{

		// Bar 1 gains 2 units a second, so with Map's 0 to 10 range it fills in 5 s; bar 2 gains 1
		// a second and takes 10 s.
		if(fPoopBarDoFill1){
			currentPoopBarAmount1 += Time.deltaTime * 2;
			poopBar1.fillAmount = Map(currentPoopBarAmount1, 0.0f, 10.0f, 0.0f, 1.0f);
			// Once the bar is full, filling stops and the first ability button becomes visible and
			// clickable; DoPoopOnAllPikunikus1 hides it again when spent.
			if(poopBar1.fillAmount >= 1.0f){
				fPoopBarDoFill1 = false;
				fPoopBarFull1 = true;
				GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = true;
				GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = true;
				GameObject.Find("poopButton1").GetComponent<CanvasGroup>().alpha = 1.0f;
			}
		}
		if(fPoopBarDoFill2){
			currentPoopBarAmount2 += Time.deltaTime;
			poopBar2.fillAmount = Map(currentPoopBarAmount2, 0.0f, 10.0f, 0.0f, 1.0f);
			// Bar 2 only sets its full flag; no button is shown for it here.
			if(poopBar2.fillAmount >= 1.0f){
				fPoopBarDoFill2 = false;
				fPoopBarFull2 = true;
			}
		}

		// A bonus lasts 5 s from the last kill, since DoBonusInteraction resets cntTimer on each
		// kill; after that the streak, banner and score shadow reset.
		if(fOnBonus){
			cntTimer += Time.deltaTime;
			if(cntTimer > 5.0f){
				cntTimer = 0;
				fOnBonus = false;
				cntMultiplicator = 0;
				GameObject.Find("bonusWrapper").GetComponent<CanvasGroup>().alpha = 0.0f;
				GameObject.Find("scoreShadow").GetComponent<Image> ().color = new Color(0,0,0,1);
			}
		}

		// A touch that begins stores its start point, and a touch that ends is compared with it;
		// the comparison acts only while a match is active.
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				posA1 = touch.position;
			}else if(touch.phase == TouchPhase.Ended){
				posB1 = touch.position;
				if(fPartidaActiva){
					// Horizontal offsets are tested first, so a diagonal swipe with both offsets
					// over 40 px counts as left or right. Start minus end above 40 means the
					// finger moved left or down: start x 300 and end x 200 give 100, a left move.
					// Under 40 px on both axes is a tap and bites.
					if((posA1.x - posB1.x) > 40.0f){
						DoMoveLeftPikunikus1();
					}else if((posA1.x - posB1.x) < -40.0f){
						DoMoveRightPikunikus1();
					}else if((posA1.y - posB1.y) > 40.0f){
						DoMoveBottomPikunikus1();
					}else if((posA1.y - posB1.y) < -40.0f){
						DoMoveTopPikunikus1();
					}else{
						DoBiteOnAllPikunikus1();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs on each kill after IncreaseScore, so the score uses the streak from before this kill.
	/// The sound index is the old level, then the level rises to at most 7. The banner shows the
	/// points the next kill earns: after the first kill the level is 1 and it reads +2.
	/// </summary>
	void DoBonusInteraction(){
		// sound
		if(cntMultiplicator > 0)
			GameObject.Find ("bonusSound" + cntMultiplicator.ToString()).GetComponent<AudioSource>().PlayDelayed(0.4f);
		// set values
		if(cntMultiplicator < 7)
			cntMultiplicator++;
		cntTimer = 0;
		fOnBonus = true;
		// bonus COLOR
		switch (cntMultiplicator) {
		case 1:
			bonusColor = new Color(101.0f/255.0f,94.0f/255.0f,250.0f/255.0f,1);
			break;
		case 2:
			bonusColor = new Color(94.0f/255.0f,201.0f/255.0f,250.0f/255.0f,1);
			break;
		case 3:
			bonusColor = new Color(94.0f/255.0f,250.0f/255.0f,122.0f/255.0f,1);
			break;
		case 4:
			bonusColor = new Color(242.0f/255.0f,250.0f/255.0f,94.0f/255.0f,1);
			break;
		case 5:
			bonusColor = new Color(250.0f/255.0f,154.0f/255.0f,94.0f/255.0f,1);
			break;
		case 6:
			bonusColor = new Color(250.0f/255.0f,94.0f/255.0f,120.0f/255.0f,1);
			break;
		case 7:
			bonusColor = new Color(250.0f/255.0f,94.0f/255.0f,213.0f/255.0f,1);
			break;
		default:
			break;
		}
		// BG
		GameObject.Find("bonusWrapper").GetComponent<CanvasGroup>().alpha = 1.0f;
		// Each row tagged row restarts its bonusRow effect and takes the streak color.
		GameObject[] rows = GameObject.FindGameObjectsWithTag("row");
		foreach(GameObject row in rows){
			row.GetComponent<bonusRow>().Init();
			row.transform.Find("color").GetComponent<Image>().color = bonusColor;
		}
		GameObject.Find("scoreShadow").GetComponent<Image>().color = bonusColor;

		// font point logic
		multiplicatorText1.text = "+" + Mathf.Pow(2,cntMultiplicator).ToString();
		multiplicatorText2.text = "+" + Mathf.Pow(2,cntMultiplicator).ToString();
	}
    

    /// <summary>
    /// Input drives only players whose instance name is mainPlayerSolo(Clone); other tagged players
    /// are left alone.
    /// </summary>
    void DoBiteOnAllPikunikus1()
    {
        GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
        // The tag search returns an empty array rather than null when nothing matches, so the bite
        // sound plays even if no player was found.
        if (Pikunikus1Array != null)
        {
            foreach (GameObject pPikunikus in Pikunikus1Array)
            {
				if(pPikunikus.name == "mainPlayerSolo(Clone)"){
					pPikunikus.GetComponent<mainPlayer>().Morder();
				}
            }
			DoBiteSound();
        }
	}

	/// <summary>
	/// Applies to every tagged player, whatever its name; DoLevelCompletedScreen calls this before
	/// a rebuild, and AddPlayers undoes it 2 s after its caption.
	/// </summary>
	void DoAllPikunikusInvincible(){
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pikunikus1 in Pikunikus1Array)
			{
				pikunikus1.GetComponent<mainPlayer>().invincible = true;
			}
		}
	}

	void DoAllPikunikusVincible()
	{
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pikunikus1 in Pikunikus1Array)
			{
				pikunikus1.GetComponent<mainPlayer>().invincible = false;
			}
		}
	}

	/// <summary>
	/// Same pattern as the bite: only the instance named mainPlayerSolo(Clone) moves, then the move
	/// sound plays.
	/// </summary>
	void DoMoveRightPikunikus1()
	{
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pPikunikus in Pikunikus1Array)
			{
				if(pPikunikus.name == "mainPlayerSolo(Clone)"){
					pPikunikus.GetComponent<mainPlayer>().MoveToRight();
				}
			}
			GameObject.Find ("moveSound").GetComponent<AudioSource>().Play();
		}
	}

	void DoMoveLeftPikunikus1()
	{
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pPikunikus in Pikunikus1Array)
			{
				if(pPikunikus.name == "mainPlayerSolo(Clone)"){
					pPikunikus.GetComponent<mainPlayer>().MoveToLeft();
				}
			}
			GameObject.Find ("moveSound").GetComponent<AudioSource>().Play();
		}
	}

	void DoMoveTopPikunikus1()
	{
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pPikunikus in Pikunikus1Array)
			{
				if(pPikunikus.name == "mainPlayerSolo(Clone)"){
					pPikunikus.GetComponent<mainPlayer>().MoveToTop();
				}
			}
			GameObject.Find ("moveSound").GetComponent<AudioSource>().Play();
		}
	}

	void DoMoveBottomPikunikus1()
	{
		GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		if (Pikunikus1Array != null)
		{
			foreach (GameObject pPikunikus in Pikunikus1Array)
			{
				if(pPikunikus.name == "mainPlayerSolo(Clone)"){
					pPikunikus.GetComponent<mainPlayer>().MoveToBottom();
				}
			}
			GameObject.Find ("moveSound").GetComponent<AudioSource>().Play();
		}
	}



    /// <summary>
    /// Spends a full ability bar on the named player while a match is active; otherwise it only
    /// plays the wrong sound. Spending restarts the bar from 0 with filling on, so the next use is
    /// ready 5 s later.
    /// </summary>
    public void DoPoopOnAllPikunikus1()
    {
		if(fPoopBarFull1 && fPartidaActiva){
			GameObject[] Pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
			if (Pikunikus1Array != null)
			{
				foreach(GameObject pikunikus1 in Pikunikus1Array)
				{
					if(pikunikus1.name == "mainPlayerSolo(Clone)"){
						pikunikus1.GetComponent<mainPlayer>().DoPoopNow();
					}
				}
				GameObject.Find ("huySound").GetComponent<AudioSource>().Play();
			}
			// Clear bar and disable button
			currentPoopBarAmount1 = 0;
			fPoopBarDoFill1 = true;
			fPoopBarFull1 = false;
			GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = false;
			GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = false;
			GameObject.Find("poopButton1").GetComponent<CanvasGroup>().alpha = 0.0f;
		}else{
			GameObject.Find ("wrongSound").GetComponent<AudioSource>().Play();
		}
    }

	void DoMouseDown(){
		Vector3 mousePos = Input.mousePosition;
		mousePos.z = -10;
		posX1 = mousePos.x;
		posY1 = mousePos.y;
	}
	void DoMouseUp(){
		Vector3 mousePos = Input.mousePosition;
		mousePos.z = -10;
		posX2 = mousePos.x;
		posY2 = mousePos.y;
		if(posX2 - posX1 > 20){
		}else if(posX2 - posX1 < -20){
		}else if(posY2 - posY1 > 20){
		}else if(posY2 - posY1 < -20){
		}
    }
    
    
	/// <summary>
	/// PlayerPrefs returns 0 for a missing key, so the first play stores 1.
	/// </summary>
	public void SetNumPlays(){
		int cntPlays = PlayerPrefs.GetInt("cntPlays");
		cntPlays++;
		PlayerPrefs.SetInt("cntPlays", cntPlays);
	}

    public void InitGame()
    {
		SetNumPlays();
        GameObject.Find("cubeGrass").GetComponent<cubeGrass>().fgirar = false;
        GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("blanketIn");
		// Draws from 1 to bCount inclusive, since the int Random.Range excludes its maximum; for
		// example a count of 3 picks background-1 to background-3. With a count of 0 the current
		// sprite stays.
		int bCount = PlayerPrefs.GetInt ("blanketCount");
		int randomImg = Random.Range(1,bCount + 1);
		if(bCount > 0){
			switch(randomImg){
			case 1:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-1", typeof(Sprite)) as Sprite;
				break;
			case 2:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-2", typeof(Sprite)) as Sprite;
				break;
			case 3:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-3", typeof(Sprite)) as Sprite;
				break;
			case 4:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-4", typeof(Sprite)) as Sprite;
				break;
			case 5:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-5", typeof(Sprite)) as Sprite;
				break;
			case 6:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-6", typeof(Sprite)) as Sprite;
				break;
			case 7:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-7", typeof(Sprite)) as Sprite;
				break;
			case 8:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-8", typeof(Sprite)) as Sprite;
				break;
			case 9:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-9", typeof(Sprite)) as Sprite;
				break;
			case 10:
				GameObject.Find("spriteBlanket").GetComponent<SpriteRenderer>().sprite = Resources.Load("sprites/background-10", typeof(Sprite)) as Sprite;
				break;
			default:
				break;
			}
		}



		// Resets both bars and all 18 heart icons to empty; AddPlayers fills the first heart of
		// player 1 when the player appears.
		cntHearts1 = 1;
		cntHearts2 = 1;
		poopBar1.fillAmount = 0;
		poopBar2.fillAmount = 0;
		// PLAYER 1
		GameObject.Find("p1heart1").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart2").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart3").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart4").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart5").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart6").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart7").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart8").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p1heart9").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		// PLAYER 2
		GameObject.Find("p2heart1").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart2").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart3").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart4").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart5").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart6").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart7").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart8").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		GameObject.Find("p2heart9").GetComponent<Image>().sprite = Resources.Load("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		// Board building starts only when this coroutine finishes its 6 s of blanket animation.
		StartCoroutine(CoShakeBlanket());
    }

	/// <summary>
	/// Two 3 s waits bracket the shake, then CreateBoard starts and its handle is kept so a loss
	/// can stop it.
	/// </summary>
	public IEnumerator CoShakeBlanket(){
		yield return new WaitForSeconds (3);
		GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("shakeBlanket");
		GameObject.Find ("earthquakeSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (3);
		GameObject.Find("cubeBlanket").GetComponent<Animation>().Stop("shakeBlanket");
		GameObject.Find("cubeBlanket").GetComponent<Animation>().Play("spriteBlanketGrow");
		GameObject.Find ("popUpBlanketSound").GetComponent<AudioSource>().Play();
		coroutineCreateBoard = StartCoroutine (CreateBoard ());
	}

	/// <summary>
	/// Ten fireballs, each after a random whole delay of 0 to 4 s, since the int overload of
	/// Random.Range excludes 5.
	/// </summary>
	public void DoFireworks(){
		for (int i = 0; i < 10; i++) {
			float waitTime = Random.Range(0,5);
			StartCoroutine(FireFireBall(waitTime));
		}
	}

	public IEnumerator FireFireBall(float waitTime){
		yield return new WaitForSeconds (waitTime);
		// A whole x from 1 to 9, spawned at y -2.
		float randomPos = Random.Range(1,10);
		Instantiate (prefFirework, new Vector3(randomPos , -2, 0), Quaternion.Euler(0, 0, 0));
	}

	public void ShowInfoCaption(string text){
		GameObject.Find ("infoCaptionText").GetComponent<Text>().text = text;
		GameObject.Find ("infoCaption").GetComponent<Animation>().Play ("fadeInInfoCaption");;
	}

	/// <summary>
	/// Layout grid indexed [x, y], with x from 0 to 10 and y from 0 to 6, matching world positions.
	/// Codes: 0 empty, 1 brick, 2 heart, 3 pill, 4 bomb, 5 chili, 6 green bug, 7 blue bug, 8 red
	/// bug, 9 gift box.
	/// </summary>
	int[,] board = new int[11,7];
	/// <summary>
	/// Fills the board for level lv in a fixed order. A later write to a cell replaces an earlier
	/// one, so every count below is an upper bound. Placements draw x from 1 to 10, leaving column
	/// 0 free of items. The bands are below 10, 10 to 19, and 20 or more, with the bug mix changing
	/// again above 30.
	/// </summary>
	void DoBoard(int lv){
		for (int i = 0; i < 11; i++) {
			for (int j = 0; j < 7; j++) {
				board[i,j] = 0;
			}
		}


		// Bricks: lv below level 10, twice lv from 10 to 19, and lv again from 20; for example
		// level 12 places up to 24.
		int amoItems = 0;
		int maxLevels = 10;
		if(lv < maxLevels){
			amoItems = lv;
		}else if(lv >= maxLevels && lv < maxLevels * 2){
			amoItems = lv * 2;
		}else if(lv >= maxLevels * 2){
			amoItems = lv;
		}
		for (int i = 0; i < amoItems; i++) {
			board[Random.Range(1,11),Random.Range(0,7)] = 1;
		}

		// Chilis: one below level 10, otherwise a random 0 to 2, or 0 to 4 from level 20.
		if(lv < maxLevels){
			amoItems = 1;
		}else if(lv >= maxLevels && lv < maxLevels * 2){
			amoItems = Random.Range(0,3);
		}else if(lv >= maxLevels * 2){
			amoItems = Random.Range(0,5);
		}
		for (int i = 0; i < amoItems; i++) {
			board[Random.Range(1,11),Random.Range(0,7)] = 5;
		}

		// Pills use the same counts as chilis.
		if(lv < maxLevels){
			amoItems = 1;
		}else if(lv >= maxLevels && lv < maxLevels * 2){
			amoItems = Random.Range(0,3);
		}else if(lv >= maxLevels * 2){
			amoItems = Random.Range(0,5);
		}
		for (int i = 0; i < amoItems; i++) {
			board[Random.Range(1,11),Random.Range(0,7)] = 3;
		}

		// Bombs: lv below level 10, then a random 5 to 19, and from level 20 a random 5 to 29.
		if(lv < maxLevels){
			amoItems = lv;
		}else if(lv >= maxLevels && lv < maxLevels * 2){
			amoItems = Random.Range(5,20);
		}else if(lv >= maxLevels * 2){
			amoItems = Random.Range(5,30);
		}
		for (int i = 0; i < amoItems; i++) {
			board[Random.Range(1,11),Random.Range(0,7)] = 4;
		}

		// Pikunikus
		pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		// Hearts: a random 0 up to 8 minus the current player count, so fewer heart pickups can
		// appear as the player count nears 9.
		amoItems = Random.Range(0,9 - pikunikus1Array.Length);
		for (int i = 0; i < amoItems; i++) {
			board[Random.Range(1,11),Random.Range(0,7)] = 2;
		}

		// Gift Box
		int lastAccessory = PlayerPrefs.GetInt ("Aindex");
		if(lastAccessory < 29){
			board[Random.Range(1,11),Random.Range(0,7)] = 9;
		}
		// Bugs come last among the random items, so they replace earlier items in shared cells.
		// Level 12 gives i below 9 green, so 9 green and 3 blue. Level 20 gives 10 green, 8 blue
		// for i 10 to 17, and 2 red. Level 31 gives 16 green, 6 blue and 9 red.
		amoItems = lv;
		if(lv < maxLevels){
			for(int i = 0; i < amoItems; i++)
				board[Random.Range(1,11),Random.Range(0,7)] = 6;
		}else if(lv >= maxLevels && lv < maxLevels * 2){
			for(int i = 0; i < amoItems; i++){
				if(i < amoItems* .75f){
					board[Random.Range(1,11),Random.Range(0,7)] = 6;
				}else{
					board[Random.Range(1,11),Random.Range(0,7)] = 7;
				}
			}
		}else if(lv >= maxLevels * 2 && lv <= maxLevels * 3){
			for(int i = 0; i < amoItems; i++){
				if(i < amoItems * .5f){
					board[Random.Range(1,11),Random.Range(0,7)] = 6;
				}else if(i >= amoItems * .5f && i < amoItems * .9f){
					board[Random.Range(1,11),Random.Range(0,7)] = 7;
				}else{
					board[Random.Range(1,11),Random.Range(0,7)] = 8;
				}
			}
		}else if(lv > maxLevels * 3){
			for(int i = 0; i < amoItems; i++){
				if(i < amoItems * .5f){
					board[Random.Range(1,11),Random.Range(0,7)] = 6;
				}else if(i >= amoItems * .5f && i < amoItems * .7f){
					board[Random.Range(1,11),Random.Range(0,7)] = 7;
				}else{
					board[Random.Range(1,11),Random.Range(0,7)] = 8;
				}
			}
		}


		// Bonus Board
		DoBonusBoard();


		// remove empty positions
		pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		// After any bonus layout, each player snaps to the grid and its cell is cleared, so no
		// item spawns under it; the rounded position must lie inside the 11 by 7 grid.
		if (pikunikus1Array != null)
		{
			foreach (GameObject pPikunikus in pikunikus1Array)
			{
				pPikunikus.GetComponent<mainPlayer>().SnapToGrid();
				board[Mathf.RoundToInt(pPikunikus.transform.position.x), Mathf.RoundToInt(pPikunikus.transform.position.y)] = 0;
			}
		}
	}

	/// <summary>
	/// Rises on every board; on the tenth it resets and replaces the whole layout with 10 green
	/// bugs, 1 blue, 1 red and one bomb, before the players' cells are cleared. With Start setting
	/// it to 0, boards 10, 20 and so on are bonus boards.
	/// </summary>
	void DoBonusBoard(){
		cntForBonusBoard++;
		if(cntForBonusBoard >= 10){
			cntForBonusBoard = 0;
			for (int i = 0; i < 11; i++) {
				for (int j = 0; j < 7; j++) {
					board[i,j] = 0;
				}
			}
			for(int i = 0; i < 10; i++){
				board[Random.Range(1,11),Random.Range(0,7)] = 6;
			}
			for(int i = 0; i < 1; i++){
				board[Random.Range(1,11),Random.Range(0,7)] = 7;
			}
			for(int i = 0; i < 1; i++){
				board[Random.Range(1,11),Random.Range(0,7)] = 8;
			}
			board[Random.Range(1,11),Random.Range(0,7)] = 4;
		}
	}
	
    /// <summary>
    /// Waits 0.5 s, lays out the board, then queues one spawn coroutine per filled cell, each 0.05
    /// s after the one before, scanning x then y. For example, 20 filled cells get delays from 0 to
    /// 0.95 s, and AddPlayers waits 2.0 s, one second past the running total. All bricks on one
    /// board share the skin drawn here, from 0 to 41.
    /// </summary>
    public IEnumerator CreateBoard(){
		yield return new WaitForSeconds (0.5f);
        DoBoard(currentLevel);
        int skinBrick = Random.Range(0,42);
        float deltaTimeToWait = 0.0f;
        for (int i = 0; i < 11; i++)
        {
			// The loop never yields, so this check sees the death state as it was when the build
			// began.
			if(!playerIsDeath){
				for (int j = 0; j < 7; j++)
				{
					if(board[i,j] == 1){
						StartCoroutine(AddBrick(deltaTimeToWait, i, j, skinBrick));
						deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 2){
                    StartCoroutine(AddHeart(deltaTimeToWait , i , j));
                    deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 3){
                    StartCoroutine(AddPill(deltaTimeToWait , i , j));
                    deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 4){
                    StartCoroutine(AddBomb(deltaTimeToWait , i , j));
                    deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 5){
                    StartCoroutine(AddChili(deltaTimeToWait , i , j));
					deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 6){
					StartCoroutine(AddBugGreen(deltaTimeToWait , i , j));
					deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 7){
					StartCoroutine(AddBugBlue(deltaTimeToWait , i , j));
					deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 8){
					StartCoroutine(AddBugRed(deltaTimeToWait , i , j));
					deltaTimeToWait += 0.05f;
					}else if(board[i,j] == 9){
					StartCoroutine(AddGiftBox(deltaTimeToWait , i , j));
					deltaTimeToWait += 0.05f;
					}
				}
			}

        }

		deltaTimeToWait += 1.0f;
		StartCoroutine(AddPlayers(deltaTimeToWait));
		GameObject.Find("infoCaption").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);
    }


	public IEnumerator AddGiftBox(float waitTime, int i, int j){
		yield return new WaitForSeconds (waitTime);
		Instantiate ( giftBoxPref, new Vector3 (i, j, 0.0f), this.transform.rotation );
		DoSpawnSound ();
	}
    
    public IEnumerator AddChili(float waitTime, int i, int j){
		yield return new WaitForSeconds (waitTime);
		Instantiate(chiliPref, new Vector3 (i, j, 0.0f), this.transform.rotation);
		DoSpawnSound ();
	}

	public IEnumerator AddBugGreen(float waitTime, int i, int j){
		yield return new WaitForSeconds (waitTime);
		Instantiate(bugGreenPref, new Vector3 (i, j, 0.0f), this.transform.rotation);
		DoSpawnSound ();
	}
	public IEnumerator AddBugBlue(float waitTime, int i, int j){
		yield return new WaitForSeconds (waitTime);
		Instantiate(bugBluePref, new Vector3 (i, j, 0.0f), this.transform.rotation);
		DoSpawnSound ();
	}
	public IEnumerator AddBugRed(float waitTime, int i, int j){
		yield return new WaitForSeconds (waitTime);
		Instantiate(bugRedPref, new Vector3 (i, j, 0.0f), this.transform.rotation);
		DoSpawnSound ();
	}
    
    /// <summary>
    /// Looks up the skin sprite under bricks_k in sharedGameData's dictionary and tags the brick
    /// with skinID s followed by k; k must have an entry there.
    /// </summary>
    public IEnumerator AddBrick(float waitTime, int i, int j, int k){
        yield return new WaitForSeconds(waitTime);
        gBrickPref = Instantiate(brickPref, new Vector3(i,j,0.0f), this.transform.rotation);
        gBrickPref.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = sharedGameData.dictSpritesBricks["bricks_" + k.ToString()];
		gBrickPref.GetComponent<brick> ().skinID = "s"+k.ToString ();
        DoSpawnSound();
    }
    
    public IEnumerator AddBomb(float waitTime, int i, int j)
    {
        yield return new WaitForSeconds(waitTime);
        Instantiate(bombPref, new Vector3(i, j, 0.0f), this.transform.rotation);
        DoSpawnSound();
    }
    
    /// <summary>
    /// Hearts are the only item spawned at a fixed -90 degree z rotation instead of this object's
    /// rotation.
    /// </summary>
    public IEnumerator AddHeart(float waitTime, int i, int j){
        yield return new WaitForSeconds(waitTime);
        Instantiate(heartPref, new Vector3(i, j, 0.0f), Quaternion.Euler(0,0,-90));
        DoSpawnSound();
    }
    
    public IEnumerator AddPill(float waitTime, int i, int j){
        yield return new WaitForSeconds(waitTime);
        Instantiate(bluePillPref, new Vector3(i, j, 0.0f), this.transform.rotation);
        DoSpawnSound();
    }
    
    /// <summary>
    /// The first call fades in the player UI, fills heart 1, sets the icon, starts music unless
    /// muted and spawns the player at (0, 3). Every call then shows the caption and, 2 s later,
    /// ends invincibility, opens input, clears fLevelCompleted and restarts both bar fills, so the
    /// next level completion can only start from here.
    /// </summary>
    public IEnumerator AddPlayers(float waitTime){
		if(!fPlayerAdded)
			GameObject.Find("playersUI").GetComponent<Animation>().Play("fadeInPlayersUI");		
        yield return new WaitForSeconds(waitTime);
		if(!fPlayerAdded){
			GameObject.Find("p1heart1").GetComponent<Animation>().Play("shake");
			GameObject.Find("p1heart1").GetComponent<Image>().sprite = Resources.Load("sprites/heart-small-activated", typeof(Sprite)) as Sprite;
			GameObject.Find ("p1icon").GetComponent<Image>().sprite = sharedGameData.dictSpritesBricks["bricks_0"];
		}
		GameObject.Find ("p1icon").GetComponent<Animation>().Play ("shake");
        
		DoSpawnSound();
		if(!sharedGameData.fMute && !fPlayerAdded)
			GameObject.Find ("fondoSound").GetComponent<AudioSource>().Play ();
		if(!fPlayerAdded){
			Instantiate (player1Pref, new Vector3(0,3,0), this.transform.rotation);
			fPlayerAdded = true;
		}

			
		ShowInfoCaption ("Eat the bugs!!!");
		yield return new WaitForSeconds (2.0f);
		DoAllPikunikusVincible ();
        fPartidaActiva = true;
        fLevelCompleted = false;
        fPoopBarDoFill1 = fPoopBarDoFill2 = true;
    }

    
    /// <summary>
    /// Picks one of four spawn sounds; Random.Range(0, 4) yields 0 to 3.
    /// </summary>
    public void DoSpawnSound()
    {
        switch(Random.Range(0,4))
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
    
    public void ExitGame(){
    }

	/// <summary>
	/// Shows the transition sprite for 0.5 s.
	/// </summary>
	public IEnumerator RemoveTransitionSprite(){
		GameObject.Find ("transitionSprite").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("transitionSprite").GetComponent<SpriteRenderer>().enabled = false;
	}

	void DoBiteSound(){
		switch (Random.Range(1, 8)) {
		case 1:
			GameObject.Find ("b1Sound").GetComponent<AudioSource>().Play();
			break;
		case 2:
			GameObject.Find ("b2Sound").GetComponent<AudioSource>().Play();
			break;
		case 3:
			GameObject.Find ("b3Sound").GetComponent<AudioSource>().Play();
			break;
		case 4:
			GameObject.Find ("b4Sound").GetComponent<AudioSource>().Play();
			break;
		case 5:
			GameObject.Find ("b5Sound").GetComponent<AudioSource>().Play();
			break;
		case 6:
			GameObject.Find ("b6Sound").GetComponent<AudioSource>().Play();
			break;
		case 7:
			GameObject.Find ("b7Sound").GetComponent<AudioSource>().Play();
			break;
		}
	}
    
	/// <summary>
	/// Heart icons follow the count of tagged players: icons 1 to n are filled and icon n shakes.
	/// Icons above n are left unchanged, and n must be from 1 to 9 for the icon names to exist.
	/// </summary>
	public void DoGainHeartLogic(){
        pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		for (int i = 1; i <= pikunikus1Array.Length; i++) {
			GameObject.Find ("p1heart" + i.ToString ()).GetComponent<Image> ().sprite = Resources.Load ("sprites/heart-small-activated", typeof(Sprite)) as Sprite;

		}
		GameObject.Find ("p1heart" + pikunikus1Array.Length.ToString ()).GetComponent<Animation> ().Play ("shake");
	}

	/// <summary>
	/// Slows time through TimeManager and restarts the loss sequence, stopping one still waiting,
	/// so two close losses run only the newest.
	/// </summary>
	public void DoLoseHeartLogic(){
		GameObject.Find ("TimeManager").GetComponent<TimeManager> ().DoSlowMotion (0.5f, 0.5f);
		if (coroutineLoseHeart != null){
			StopCoroutine (coroutineLoseHeart);
		}
		coroutineLoseHeart = StartCoroutine (CoDoLoseHeartLogic ());
	}

	/// <summary>
	/// After the 0.5 s delay the destroyed player is gone from the tag search. With 3 players left,
	/// icons 9 down to 4 are emptied and icon 3 shakes; with none left the match ends.
	/// </summary>
	IEnumerator CoDoLoseHeartLogic(){
		GameObject.Find ("moriSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		pikunikus1Array = GameObject.FindGameObjectsWithTag("mainPlayer");
		int pLength = pikunikus1Array.Length;
		for (int i = 9; i > pLength; i--) {
			GameObject.Find ("p1heart" + i.ToString ()).GetComponent<Image> ().sprite = Resources.Load ("sprites/heartEmpty-small-activated", typeof(Sprite)) as Sprite;
		}
		if(pLength > 0){
			GameObject.Find ("p1heart" + pLength.ToString ()).GetComponent<Animation> ().Play ("shake");
		}
		if (pLength <= 0) {
			playerIsDeath = true;
			// Neither the board build nor a level completion (the fork wave) may go on to build
			// the next board over the lost screen.
			StopCoroutine (coroutineCreateBoard);
			if (coroutineDoLevelCompleted != null){
				StopCoroutine (coroutineDoLevelCompleted);
			}
			if(fPartidaActiva || playerIsDeath){
				// game lost
				if (coroutineLevelLost != null){
					StopCoroutine (coroutineLevelLost);
				}
				coroutineLevelLost = StartCoroutine (DoLevelLostScreen ());
			}
		}
	}






	/// <summary>
	/// This runs on each bug kill. The level-complete check waits 1 s, so destroyed bugs are gone
	/// from the tag search. fLevelCompleted stops a second completion when kills come close
	/// together, and none starts once the lost screen has ended the match.
	/// </summary>
	public void CheckLevelWon(){
		DoBugSound ();
		IncreaseScore ();
		DoBonusInteraction ();
		// Each kill starts its own check, and the handle keeps only the latest one.
		coroutineCheckLevelWon = StartCoroutine (CoCheckLevelWon ());
	}

	IEnumerator CoCheckLevelWon(){
		yield return new WaitForSeconds (1.0f);
		bugsArray = GameObject.FindGameObjectsWithTag("bug");
		if (bugsArray.Length <= 0 && !fLevelCompleted && fPartidaActiva) {
			coroutineDoLevelCompleted = StartCoroutine (DoLevelCompletedScreen ());
		}
	}

	/// <summary>
	/// Both jingles are loaded from Resources on each call and play as one-shots through the
	/// timerSound source.
	/// </summary>
	void PlaySoundYouLose(){
		AudioClip ac = (AudioClip)Resources.Load ("sounds/lose",typeof(AudioClip));
		GameObject.Find("timerSound").GetComponent<AudioSource>().PlayOneShot(ac);
	}
	void PlaySoundWiner(){
		AudioClip ac = (AudioClip)Resources.Load ("sounds/winer",typeof(AudioClip));
		GameObject.Find("timerSound").GetComponent<AudioSource>().PlayOneShot(ac);
	}

    /// <summary>
    /// Saves the score to sharedGameData first, shuts off input and both ability bars, then plays a
    /// lose sequence of about 6 s (waits of 1, 3 and 2 s) before loading soloMenu, which ends this
    /// object.
    /// </summary>
    IEnumerator DoLevelLostScreen()
    {
		sharedGameData.cScore = score;
		fPartidaActiva = false;
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		fPoopBarFull1 = fPoopBarFull2 = false;
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0.0f;
		GameObject.Find("poopButton1").GetComponent<CanvasGroup>().ignoreParentGroups = false;
		GameObject.Find("poopButton2").GetComponent<CanvasGroup>().ignoreParentGroups = false;
		GameObject.Find("poopButton1").GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find("poopButton2").GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find ("fondoSound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds (1.0f);
		PlaySoundYouLose();
		GameObject.Find("playersUI").GetComponent<Animation>().Play("fadeOutPlayersUI");
		GameObject.Find("winnerCaption").GetComponent<CanvasGroup>().alpha = 1.0f;
		GameObject.Find ("winnerBackground").GetComponent<Animation>().Play ("fadeLabel");
		GameObject.Find("tryagain-label").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		GameObject.Find("tryagain-label").GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,-90);
		GameObject.Find ("tryagain-label").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find ("tryagain-label").GetComponent<Animation>().Play ("fadeInPlayersUI");
		yield return new WaitForSeconds (3.0f);
		GameObject.Find ("tryagain-label").GetComponent<Animation>().Play ("fadeOutPlayersUI");
		yield return new WaitForSeconds (2.0f);
		DoAds ();
		SceneManager.LoadScene ("soloMenu");
    }

	/// <summary>
	/// The counter is a static member of sharedGameData, so it survives the scene reload; every
	/// fifth lost screen resets it and shows an ad.
	/// </summary>
	void DoAds(){
		sharedGameData.cntAds ++;
		if (sharedGameData.cntAds >= 5) {
			sharedGameData.cntAds = 0;
			Advertisement.Show();
		}
	}
	/// <summary>
	/// Sets the guard first, then advances the level, so the fork count and the next board use the
	/// new value. fPartidaActiva stays true through the wave so the player can still move; it drops
	/// only right before the rebuild, and AddPlayers sets it again.
	/// </summary>
	IEnumerator DoLevelCompletedScreen()
	{
		fLevelCompleted = true;
		currentLevel++;
		GameObject.Find ("level").GetComponent<Text> ().text = "Lv : " + currentLevel;

		// sound
		GameObject.Find("finalBiteSound").GetComponent<AudioSource>().Play();
		Camera.main.GetComponent<camera>().ShakeCamera();
		// clear elements from board
		RemoveBoard();
		// The puffs from RemoveBoard play during this 1 s pause before the caption.
		yield return new WaitForSeconds(1);
		ShowInfoCaption ("Look for refuge!!!");
		yield return new WaitForSeconds (1.0f);
		// Random.Range(1, currentLevel) gives 1 to currentLevel minus 1, capped at 20; for example
		// after level 1, currentLevel is 2 and exactly one fork comes.
		amoForks = Random.Range (1, currentLevel);
		if (amoForks > 20)
			amoForks = 20;
		ForksWarning ();
		// The attack begins 2 s after ForksWarning and spawns forks 1 s apart from a delay of 0,
		// so the last one spawns about amoForks + 1 s in; this wait adds 2.5 s after that.
		yield return new WaitForSeconds (amoForks + 3.5f);
		fPartidaActiva = false;
		DoAllPikunikusInvincible ();
		coroutineCreateBoard = StartCoroutine(CreateBoard ());
	}
	/// <summary>
	/// Side 1 to 4 picks the left, right, top or bottom warning, and the same value tells
	/// ForksAttack where to spawn.
	/// </summary>
	void ForksWarning(){
		int sideToAttack = Random.Range (1, 5);
		switch (sideToAttack) {
		case 1:
			GameObject.Find ("forkWarningLeft").GetComponent<forkWarning>().PlayAnim();
			break;
		case 2:
			GameObject.Find ("forkWarningRight").GetComponent<forkWarning>().PlayAnim();
			break;
		case 3:
			GameObject.Find ("forkWarningTop").GetComponent<forkWarning>().PlayAnim();
			break;
		case 4:
			GameObject.Find ("forkWarningBottom").GetComponent<forkWarning>().PlayAnim();
			break;
		default:
			break;
		}
		StartCoroutine (ForksAttack (sideToAttack));
	}

	/// <summary>
	/// Forks spawn outside the grid, at x -8 or 18 on a random row from 0 to 6, or at y 12 or -6 on
	/// a random column from 0 to 10, with a fixed z rotation per side, one per second.
	/// </summary>
	IEnumerator ForksAttack(int side){
		yield return new WaitForSeconds (2.0f);
		float waitTime = 0;
		switch (side) {
		case 1:
			for (int i = 0; i < amoForks; i++) {
				StartCoroutine (SpawnFork (waitTime, new Vector3 (-8, Random.Range (0, 7), 1), Quaternion.Euler (0, 0, -90)));
				waitTime++;
			}
			break;
		case 2:
			for (int i = 0; i < amoForks; i++) {
				StartCoroutine (SpawnFork (waitTime, new Vector3 (18, Random.Range (0, 7), 1), Quaternion.Euler (0, 0, 90)));
				waitTime++;
			}
			break;
		case 3:
			for (int i = 0; i < amoForks; i++) {
				StartCoroutine (SpawnFork (waitTime, new Vector3 (Random.Range (0, 11), 12, 1), Quaternion.Euler (0, 0, 180)));
				waitTime++;
			}
			break;
		case 4:
			for (int i = 0; i < amoForks; i++) {
				StartCoroutine (SpawnFork (waitTime, new Vector3 (Random.Range (0, 11), -6, 1), Quaternion.Euler (0, 0, 0)));
				waitTime++;
			}
			break;
		default:
			break;
		}
	}

	IEnumerator SpawnFork(float waitTime, Vector3 pos, Quaternion rot){
		yield return new WaitForSeconds (waitTime);
		Instantiate(forkPref, pos, rot);
	}

	/// <summary>
	/// Puffs and destroys gifts, poop, bombs, pills, chilis, bricks and hearts; bugs and players
	/// stay. Destroy takes effect at the end of the frame, so a tag search in the same frame still
	/// finds these objects.
	/// </summary>
	void RemoveBoard(){
		giftArray = GameObject.FindGameObjectsWithTag("gift");
		if (giftArray != null)
		{
			foreach (GameObject pGift in giftArray)
			{
				Instantiate (prefPuff, pGift.transform.position, pGift.transform.rotation);
				Destroy(pGift.gameObject);
			}
		}
		poopArray = GameObject.FindGameObjectsWithTag("poop");
		if (poopArray != null)
		{
			foreach (GameObject pPoop in poopArray)
			{
				Instantiate (prefPuff, pPoop.transform.position, pPoop.transform.rotation);
				Destroy(pPoop.gameObject);
			}
		}
		bombArray = GameObject.FindGameObjectsWithTag("bomb");
		if (bombArray != null)
		{
			foreach (GameObject pBomb in bombArray)
			{
				Instantiate (prefPuff, pBomb.transform.position, pBomb.transform.rotation);
				Destroy(pBomb.gameObject);
			}
		}
		bluePillsArray = GameObject.FindGameObjectsWithTag("bluePill");
		if (bluePillsArray != null)
		{
			foreach (GameObject pPill in bluePillsArray)
			{
				Instantiate (prefPuff, pPill.transform.position, pPill.transform.rotation);
				Destroy(pPill.gameObject);
			}
		}
		chilisArray = GameObject.FindGameObjectsWithTag("chili");
		if (chilisArray != null)
		{
			foreach (GameObject pChili in chilisArray)
			{
				Instantiate (prefPuff, pChili.transform.position, pChili.transform.rotation);
				Destroy(pChili.gameObject);
			}
		}
		bricksArray = GameObject.FindGameObjectsWithTag("brick");
		if (bricksArray != null)
		{
			foreach (GameObject pBrick in bricksArray)
			{
				Instantiate (prefPuff, pBrick.transform.position, pBrick.transform.rotation);
				Destroy(pBrick.gameObject);
			}
		}
		heartsArray = GameObject.FindGameObjectsWithTag("heart");
		if (heartsArray != null)
		{
			foreach (GameObject pHeart in heartsArray)
			{
				Instantiate (prefPuff, pHeart.transform.position, pHeart.transform.rotation);
				Destroy(pHeart.gameObject);
			}
		}
	}

	/// <summary>
	/// Adds 1, then 2^m - 1 more when the streak m is above 0, for 2^m in all; with m at 3 a kill
	/// adds 8, and at m 0 it adds 1.
	/// </summary>
	public void IncreaseScore(){
		score ++;
		if(cntMultiplicator > 0)
			score = score + (int)Mathf.Pow (2, cntMultiplicator) - 1;
		GameObject.Find("score").GetComponent<Text>().text = score.ToString();
		GameObject.Find ("score").GetComponent<Animation> ().Play ("shake");
	}
	/// <summary>
	/// Pitch rises with the streak held before this kill, from 0.7 at level 0 to 2 at level 7.
	/// </summary>
	void DoBugSound(){
		GameObject bugDeathSound = GameObject.Find ("bugDeath4Sound");
		switch(cntMultiplicator){
		case 0:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 0.7f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 1:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 0.8f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 2:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 0.9f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 3:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 1.0f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 4:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 1.1f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 5:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 1.3f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 6:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 1.5f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		case 7:
			bugDeathSound.GetComponent<AudioSource> ().pitch = 2f;
			bugDeathSound.GetComponent<AudioSource> ().Play ();
			break;
		default:
			break;
		}
	}
}
