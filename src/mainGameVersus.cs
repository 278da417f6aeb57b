/*
 * Runs a two-player versus round on one shared screen: a menu where each player picks an unlocked
 * skin and accessory, a board of bricks and pickups built from a randomly filled quadrant mirrored
 * four ways, touch swipes split by screen half that drive each player's pieces, poop bars that
 * refill over time, and a winner screen that returns to the menu. A round flows InitGame →
 * CoDoMenuOut → MenuOut → CoShakeBlanket → CreateBoard → the Add* coroutines → AddPlayers, which
 * sets fPartidaActiva; DoLoseHeartLogic → CheckWinner → DoWinnerScreen → MenuIn then clears the
 * board. Scene objects are reached by name through GameObject.Find, sprites come from the static
 * dictionaries in sharedGameData, and unlocks, play counts and the user ID live in PlayerPrefs.
 * Heart counts are not stored: they are recounted from how many tagged objects carry each player's
 * clone name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Each player is a group of objects tagged "mainPlayer" that share one name,
/// "mainPlayerVs1(Clone)" or "mainPlayerVs2(Clone)". Every control acts on all objects in the
/// group, and the group's size is that player's heart count.
/// </summary>
public class mainGameVersus : MonoBehaviour {

	/// <summary>
	/// Set in Awake and returned by Get, so it refers to whichever instance woke last.
	/// </summary>
	private static mainGameVersus Instance;

	//prefabs
	public GameObject player1Pref;
	public GameObject player2Pref;
	public GameObject brickPref;
	/// <summary>
	/// Holds the brick most recently spawned by AddBrick, long enough to set its sprite and skinID.
	/// </summary>
	GameObject gBrickPref;
	public GameObject bluePillPref;
	public GameObject chiliPref;
	public GameObject heartPref;

	public GameObject bombPref;
	public GameObject bugGreenPref;
	public GameObject bugBluePref;
	public GameObject bugRedPref;

	//finished flag
	public bool fPartidaActiva;
	bool fFirstTime;

	//arrays
	GameObject[] pikunikusArray;
	GameObject[] poopArray;
	GameObject[] bombArray;
	GameObject[] bricksArray;
	GameObject[] heartsArray;
	GameObject[] bluePillsArray;
	GameObject[] chilisArray;
	GameObject[] bugsArray;
	/// <summary>
	/// One entry per skin, index 0 to 41, where 1 means unlocked and 0 locked. Allocated in Start
	/// and refilled from PlayerPrefs by FillSkinsPrefArray.
	/// </summary>
	public int[] skinsPrefArray;
	/// <summary>
	/// One entry per accessory, index 0 to 28, filled by FillAccessoriesPrefArray.
	/// </summary>
	public int[] accessoriesPrefArray;

	//skins & accessories
	public int iS, iA, iS2, iA2;
	/// <summary>
	/// Whether each player's selected skin is unlocked; InitGame refuses to start unless both are
	/// true.
	/// </summary>
	bool fSkinAvailable1, fSkinAvailable2;
	/// <summary>
	/// Whether each player's selected accessory is unlocked; the arrow handlers set it, but
	/// InitGame does not check it.
	/// </summary>
	public bool fAcceAvailable, fAcceAvailable2;

	//musica
	Button musicButton;
	Button musicButtonVs;
	public Sprite spriteNotMusic;
	public Sprite spriteMusicP;
	public Sprite spriteMusicU;

	//player score
	public 	Text player1ScoreText;
	public 	Text player2ScoreText;

	//controles de las barras y movimientos
	public Image poopBar1;
	public Image poopBar2;
	/// <summary>
	/// Raw bar progress on a 0..10 scale, raised by 2 per second in Update, so an empty bar fills
	/// in 5 seconds.
	/// </summary>
	float currentPoopBarAmount1, currentPoopBarAmount2;
	/// <summary>
	/// DoFill means the bar is rising; Full means it has reached the top and the player's poop
	/// button works.
	/// </summary>
	bool fPoopBarDoFill1, fPoopBarDoFill2;
	bool fPoopBarFull1, fPoopBarFull2;

	/// <summary>
	/// fireworks
	/// </summary>
	public int player1Score, player2Score;
	public GameObject prefFirework;

	///
	/// timer para cuando alguno se muere!!!
	/// 
	Coroutine coroutineCheckWinner;
	Coroutine coroutineLoseHeart;

	///
	/// posiciones del mouse, o touch!!!
	/// 
	float posX1, posX2;
	float posY1, posY2;
	bool fAllowMoveH1, fAllowMoveV1;
	bool fAllowMoveH2, fAllowMoveV2;
	/// <summary>
	/// Screen positions where the current touch on player 1's half began (A) and ended (B); posA2
	/// and posB2 do the same for player 2.
	/// </summary>
	Vector2 posA1, posB1;
	Vector2 posA2, posB2;

	//mapa del juego
	int[,] board = new int[11, 7];



	
	//monotobi
	void Awake() {

		//hago una static var de si mismo
		Instance = this;

		//hides ui
		GameObject.Find( "menu" ).SetActive( false );
		// Hides these panels during Awake, before Start runs. Once inactive, GameObject.Find no
		// longer returns them, so these names cannot be looked up again in this scene.
		GameObject.Find( "blanket" ).SetActive( false );
		GameObject.Find( "info" ).SetActive( false );
	}
	
	///
	/// singletoni
	/// 
	public static mainGameVersus Get() {
		// Returns the instance stored by Awake; before any Awake has run it is null.
		return Instance;
	}
	
	/// <summary>
	/// Prepares the menu for the first round: music state, bar state, label rotation, sprite
	/// dictionaries, unlock arrays, scores and the stored user ID. The buttons must be found before
	/// PlaySoundMap, which writes their sprites, and the arrays must be allocated before they are
	/// filled.
	/// </summary>
	void Start() {

		//get las button del musico
		musicButton = GameObject.Find( "musicButton" ).GetComponent<Button>();
		musicButtonVs = GameObject.Find( "musicButtonVs" ).GetComponent<Button>();
		
		//suena musica
		PlaySoundMap();

		//hide transition sprite
		GameObject.Find( "transitionSprite" ).GetComponent<SpriteRenderer>().enabled = false;

		///
		/// mete la barra at 0 no mas
		///
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0.0f;
		// Bars start empty and idle; they only begin filling when AddPlayers opens the round.
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		fPoopBarFull1 = fPoopBarFull2 = false;

		///
		/// animacion para abrir el menu cuando entra
		///
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuIn" );
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketGrow" );

		///
		/// rotar los letreros p1 y p2
		/// 
		RectTransform rectTrans;
		// Turns the player 1 label by -90 degrees and the player 2 label by +90 degrees, the same
		// turns FireFireBall gives each side's fireworks.
		rectTrans = GameObject.Find( "p1wins-label" ).GetComponent<RectTransform>();
		rectTrans.localEulerAngles = new Vector3( 0, 0, -90 );
		rectTrans = GameObject.Find( "p2wins-label" ).GetComponent<RectTransform>();
		rectTrans.localEulerAngles = new Vector3( 0, 0, 90 );




		///
		///skins & accessories
		/// 

		fSkinAvailable1 = true;
		fSkinAvailable2 = true;
		fAcceAvailable = true;
		fAcceAvailable2 = true;

		iS = iS2 = 0;
		iA = iA2 = 0;
		
		// The sprite dictionaries are static, so they outlive this scene. The load runs only when
		// the skin dictionary is empty, which keeps Dictionary.Add from throwing on duplicate
		// names when the scene is loaded again. The check relies on all five dictionaries being
		// filled together, as they are here.
		if ( sharedGameData.dictSprites.Count == 0 )
		{

			// Each sprite is keyed by its asset name, such as "comida_3"; the arrow handlers build
			// these keys from the selected index.
			Sprite [] listaSprites = Resources.LoadAll<Sprite>( "sprites/comida" );
			foreach( var spr in listaSprites )
			{
				sharedGameData.dictSprites.Add( spr.name, spr );
			}
			
			Sprite [] listaSpritesLocked = Resources.LoadAll<Sprite>( "sprites/comidaLocked" );
			foreach( var spr in listaSpritesLocked )
			{
				sharedGameData.dictSpritesL.Add( spr.name, spr );
			}
			
			Sprite [] listaSpritesAccesorios = Resources.LoadAll<Sprite>( "sprites/a" );
			foreach( var spr in listaSpritesAccesorios )
			{
				sharedGameData.dictSpritesAc.Add( spr.name, spr );
			}
			
			Sprite [] listaSpritesAccesoriosLocked = Resources.LoadAll<Sprite>( "sprites/aLocked" );
			foreach( var spr in listaSpritesAccesoriosLocked )
			{
				sharedGameData.dictSpritesAcL.Add( spr.name, spr );
			}

			Sprite [] listaSpritesBricks = Resources.LoadAll<Sprite>( "sprites/bricks" );
			foreach( var spr in listaSpritesBricks )
			{
				sharedGameData.dictSpritesBricks.Add( spr.name, spr );
			}

		}
		
		///
		/// set a default a mapas cables y empiezan los iconos en 0
		/// 
		GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_0" ];
		// The previews start on skin 0 and accessory 0, matching iS, iA, iS2 and iA2 set to 0
		// above; both keys must exist among the loaded sprites.
		GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_0" ];
		GameObject.Find( "playerSkin2" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_0" ];
		GameObject.Find( "playerAccesso2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_0" ];



		
		fFirstTime = true;

		// These sizes fix the selectable ranges: 42 skins (0..41) and 29 accessories (0..28), the
		// same limits the arrow handlers check.
		skinsPrefArray = new int[ 42 ];
		accessoriesPrefArray = new int[ 29 ];
		
		//carga las skins del local prefs
		FillSkinsPrefArray();
		FillAccessoriesPrefArray();



		///
		/// PLAYER SCORE
		/// 
		player1Score = 0;
		player2Score = 0;
		player1ScoreText = GameObject.Find( "p1ScoreText" ).GetComponent<Text>();
		player2ScoreText = GameObject.Find( "p2ScoreText" ).GetComponent<Text>();
		// Needs both score texts found first; it also shows the stored play count.
		ShowIndicators();



		///
		/// hay ID???
		///
		if ( PlayerPrefs.GetString( "myID" ) == string.Empty ){
			// A missing key reads as an empty string, so the first launch generates and stores an
			// ID; later launches just display the stored one.
			CreateUserID();
		}else {
			GameObject.Find ( "IDText" ).GetComponent<Text>().text = PlayerPrefs.GetString( "myID" );
		}


	}
	
	
	/// <summary>
	/// Linear remap from [inMin, inMax] to [outMin, outMax] without clamping. Update uses it so a
	/// raw bar value of 5 out of 10 becomes a fill of 0.5. If inMin equals inMax, the float
	/// division gives a non-finite result.
	/// </summary>
	private float Map(float value, float inMin, float inMax, float outMin, float outMax) {
		return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
	}

	
	/// <summary>
	/// Each frame advances the two poop bars and turns finished touches into moves or bites for the
	/// player whose half of the screen the touch is on.
	/// </summary>
	void Update() {
		
		///
		/// Controla las barras de caca...
		/// 
		if ( fPoopBarDoFill1 ){
			// Image.fillAmount is clamped to 0..1, so once the raw amount reaches 10 the fill
			// stays at 1 and the check below fires.
			currentPoopBarAmount1 += Time.deltaTime * 2;
			//mapea el currentPoop bar amount de 0-10 a 0-1
			poopBar1.fillAmount = Map( currentPoopBarAmount1, 0.0f, 10.0f, 0.0f, 1.0f);

			if ( poopBar1.fillAmount >= 1 ){ 
				fPoopBarDoFill1 = false;
				fPoopBarFull1 = true;

				///
				/// activa el canvas group / desactiva el cacanvas group
				/// 
				GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().ignoreParentGroups	= true;
				GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().blocksRaycasts 	= true;
				GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().alpha 				= 1;

			}
		}
		if ( fPoopBarDoFill2 ){
			currentPoopBarAmount2 += Time.deltaTime * 2;
			//mapea el currentPoop bar amount de 0-10 a 0-1
			poopBar2.fillAmount = Map( currentPoopBarAmount2, 0.0f, 10.0f, 0.0f, 1.0f);
			if ( poopBar2.fillAmount >= 1 ){ 
				fPoopBarDoFill2 = false;
				fPoopBarFull2 = true;
				///
				/// activa el canvas group / desactiva el cacanvas group
				/// 
				GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().ignoreParentGroups	= true;
				GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().blocksRaycasts 	= true;
				GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().alpha 				= 1;
			}
		}


		
		///
		/// v1.1.45 cambiamos el comportamiento de los movimientos, asi como si pihcara el 
		/// boton para arriba, abajo, derecha o izquierda, como en angry pikunikus
		/// 
		Touch[] myTouches = Input.touches;
		// Only the Began and Ended phases are used, so a touch counts as one gesture from press to
		// release. The side is chosen by comparing the touch's x with half the screen width.
		for ( int i = 0; i < Input.touchCount; i++ ){
			
			///
			///  1 cuando arrastra el player 1
			///
			if (myTouches[i].position.x < Screen.width / 2) {
				// Each half keeps its own start point, so both players can swipe at once without
				// overwriting each other's start.
				if (myTouches[i].phase == TouchPhase.Began) {
					posA1 = myTouches[i].position;
				} else if (myTouches[i].phase == TouchPhase.Ended) {
					posB1 = myTouches[i].position;
					if ( fPartidaActiva ){
						// The gesture is read on release. Horizontal travel is tested before
						// vertical, and anything under 40 pixels on both axes is a tap that bites.
						// For a start of (100, 200) and an end of (130, 260), the x difference is
						// -30, so there is no horizontal move; the y difference is -60, so
						// DoMoveTopPikunikus1 runs. Start points are recorded even outside a
						// round, but moves need fPartidaActiva.
						if      (posA1.x - posB1.x >  40){ DoMoveLeftPikunikus1();	}
						else if (posA1.x - posB1.x < -40){ DoMoveRightPikunikus1();	}
						else if (posA1.y - posB1.y >  40){ DoMoveBottomPikunikus1();}
						else if (posA1.y - posB1.y < -40){ DoMoveTopPikunikus1();	}
						else							 { DoBiteOnAllPikunikus1();	}
					}
				}
			}
			
			///
			///  2 cuando arrastra el player 2
			///
			else {
				if (myTouches[i].phase == TouchPhase.Began) {
					posA2 = myTouches[i].position;
				} else if (myTouches[i].phase == TouchPhase.Ended) {
					posB2 = myTouches[i].position;
					if ( fPartidaActiva ){
						// Same rules as player 1, using posA2 and posB2. A diagonal swipe resolves
						// to the horizontal move whenever its x travel exceeds 40 pixels, whatever
						// its y travel.
						if      (posA2.x - posB2.x >  40){ DoMoveLeftPikunikus2();	}
						else if (posA2.x - posB2.x < -40){ DoMoveRightPikunikus2();	}
						else if (posA2.y - posB2.y >  40){ DoMoveBottomPikunikus2();}
						else if (posA2.y - posB2.y < -40){ DoMoveTopPikunikus2();	}
						else							 { DoBiteOnAllPikunikus2();	}
					}
				}
			}


		}

	}

	/// <summary>
	/// Makes every object in player 1's group bite. One random bite sound plays whenever the tag
	/// search returns an array, even if no object matched the name.
	/// </summary>
	private void DoBiteOnAllPikunikus1() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs1(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().Morder();
				}
			}
			DoBiteSound();
		}
	}
	
	/// <summary>
	/// Player 2 counterpart, matching "mainPlayerVs2(Clone)".
	/// </summary>
	private void DoBiteOnAllPikunikus2() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs2(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().Morder();
				}
			}
			DoBiteSound();
		}
	}

	/// <summary>
	/// The eight move methods share one shape: search the "mainPlayer" tag, call the matching move
	/// on each object of one player's group, then play moveSound once.
	/// </summary>
	private void DoMoveRightPikunikus1() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs1(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToRight();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveRightPikunikus2() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs2(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToRight();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveLeftPikunikus1() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs1(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToLeft();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveLeftPikunikus2() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs2(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToLeft();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveTopPikunikus1() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs1(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToTop();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveTopPikunikus2() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs2(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToTop();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	private void DoMoveBottomPikunikus1() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs1(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToBottom();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}

	private void DoMoveBottomPikunikus2() {
		GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				if ( "mainPlayerVs2(Clone)" == pik.name ){
					pik.GetComponent<mainPlayer>().MoveToBottom();
				}
			}
			GameObject.Find( "moveSound" ).GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Button handler for player 1's poop. It works only with a full bar during a round; otherwise
	/// it plays wrongSound. On success every object in the group poops, the bar restarts from 0 and
	/// refills over 5 seconds, and the button is hidden again until Update finds the bar full.
	/// </summary>
	public void DoPoopOnAllPikunikus1() {
		if ( fPoopBarFull1 && fPartidaActiva ){
			GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
			if ( pikunikusArray != null ){
				foreach( var pik in pikunikusArray ){
					if ( "mainPlayerVs1(Clone)" == pik.name ){
						pik.GetComponent<mainPlayer>().DoPoopNow();
					}
				}
				GameObject.Find( "huySound" ).GetComponent<AudioSource>().Play();
			}
			currentPoopBarAmount1 = 0;
			fPoopBarDoFill1 = true;
			fPoopBarFull1 = false;
			///
			/// activa el canvas group / desactiva el cacanvas group
			/// 
			GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().ignoreParentGroups	= false;
			GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
			GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().alpha 				= 0;
		}else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Player 2 version, with the same rules applied to bar 2 and poopButton2.
	/// </summary>
	public void DoPoopOnAllPikunikus2() {
		if ( fPoopBarFull2 && fPartidaActiva ){
			GameObject[] pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
			if ( pikunikusArray != null ){
				foreach( var pik in pikunikusArray ){
					if ( "mainPlayerVs2(Clone)" == pik.name ){
						pik.GetComponent<mainPlayer>().DoPoopNow();
					}
				}
				GameObject.Find( "huySound" ).GetComponent<AudioSource>().Play();
			}
			currentPoopBarAmount2 = 0;
			fPoopBarDoFill2 = true;
			fPoopBarFull2 = false;
			///
			/// activa el canvas group / desactiva el cacanvas group
			/// 
			GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().ignoreParentGroups	= false;
			GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
			GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().alpha 				= 0;
		}else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Stores the pointer position at press. DoMouseUp stores the release position and compares the
	/// two against a 20-pixel threshold.
	/// </summary>
	private void DoMouseDown(){
		Vector3 mousePos = Input.mousePosition;
		mousePos.z = -10; //The distance between the camera and object
		posX1 = mousePos.x;
		posY1 = mousePos.y;
	}
	
	private void DoMouseUp(){
		Vector3 mousePos = Input.mousePosition;
		mousePos.z = -10; //The distance between the camera and object
		posX2 = mousePos.x;
		posY2 = mousePos.y;
		
		///
		/// chequea los movimientos del swipe
		/// 
		if       (posX2 - posX1 > 20){} 
		else if  (posX2 - posX1 < -20){}
		else if  (posY2 - posY1 > 20){} 
		else if  (posY2 - posY1 < -20){} 
	}

	///
	/// anim la caquita a su lado y activa sonidos
	/// 
	public IEnumerator CoDoMenuOut(){
		// Starts the round from the menu on a timed script. The transition layer blocks UI clicks
		// at once, MenuOut runs after 2 seconds, and the transition animation runs again half a
		// second later. AddPlayers lifts the click block once the board is in place.
		GameObject.Find( "transitionSideUI" ).GetComponent<CanvasGroup>().blocksRaycasts = true; //obstaculo de no tocar el menu si esta durante la transicion
		GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "transitionSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "transitionSideUI" ).GetComponent<transitionSide>().DoAnimation();
		yield return new WaitForSeconds( 2 );
		MenuOut();
		yield return new WaitForSeconds( 0.5f );
		GameObject.Find( "transitionSideUI" ).GetComponent<transitionSide>().DoAnimation();
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabelOut" );
	}
	
	/// <summary>
	/// Start button handler. Both players' selected skins must be unlocked; accessories are not
	/// checked.
	/// </summary>
	public void InitGame() {
		/// v1.1.45 chequeit que se elijan skins para jugar, tambien funcionan en jugador 2
		/// 
		if (fSkinAvailable1 && fSkinAvailable2){
			StartCoroutine( CoDoMenuOut() );
		}else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}



	/// <summary>
	/// set the numeru plays number
	/// </summary>
	public void	SetNumPlays(){

		// PlayerPrefs.GetInt returns 0 for a missing key, so the first round stores 1;
		// ShowIndicators displays this count.
		int cntPlays = PlayerPrefs.GetInt( "cntPlays" );
		cntPlays ++;
		PlayerPrefs.SetInt( "cntPlays", cntPlays );


	}


	///
	/// ANIMATIONS
	/// 
	public void MenuOut() {

		// Counts the play, stops the menu animations, swaps the background, and empties both bars
		// and all 18 heart slots. It then hands over to CoShakeBlanket, which builds the board.
		SetNumPlays();
		GameObject.Find( "playerSkin" ).GetComponent<Animation>().Stop();
		GameObject.Find( "cubeGrass" ).GetComponent<cubeGrass>().fgirar = false;
		GameObject.Find( "cubeBlanket" ).GetComponent<Animation>().Play( "blanketIn" );
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketShrink" );
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuOut" );
		
		
		///
		/// cambia el fondo del mapa! dependiendo de los que haya
		/// 
		int numBlankets = PlayerPrefs.GetInt( "blanketCount" );
		// Random.Range with integers excludes the upper bound, so a blanketCount of 3 picks
		// background 1, 2 or 3. A count of 0 skips the swap, and a pick above 10 matches no case
		// and leaves the background as it was.
		int randomBlankets = Random.Range( 1, numBlankets + 1);
		if ( numBlankets > 0 ){
			switch( randomBlankets ){
			case 1: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-1", typeof(Sprite) ); break;
			case 2: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-2", typeof(Sprite) ); break;
			case 3: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-3", typeof(Sprite) ); break;
			case 4: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-4", typeof(Sprite) ); break;
			case 5: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-5", typeof(Sprite) ); break;
			case 6: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-6", typeof(Sprite) ); break;
			case 7: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-7", typeof(Sprite) ); break;
			case 8: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-8", typeof(Sprite) ); break;
			case 9: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-9", typeof(Sprite) ); break;
			case 10: GameObject.Find( "spriteBlanket" ).GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load( "sprites/background-10", typeof(Sprite) ); break;
			}
		}
		
		///
		/// reinicia la barra
		/// 
		poopBar1.fillAmount = 0;
		poopBar2.fillAmount = 0;
		
		///
		/// peters!!! reinicia los heaerts desde #1
		/// 
		GameObject.Find( "p1heart1" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart2" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart3" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart4" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart5" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart6" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart7" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart8" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p1heart9" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart1" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart2" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart3" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart4" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart5" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart6" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart7" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart8" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart9" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
		
		///
		/// do sound and animation for the blanket
		/// 
		StartCoroutine( CoShakeBlanket() );
	}
	
	/// <summary>
	/// Times the blanket: 3 seconds of waiting, 3 seconds of shaking, then the grow animation and
	/// the board build.
	/// </summary>
	public IEnumerator CoShakeBlanket() {

		yield return new WaitForSeconds( 3 );
		GameObject.Find( "cubeBlanket" ).GetComponent<Animation>().Play( "shakeBlanket" );
		GameObject.Find( "earthquakeSound" ).GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds( 2+1 );
		GameObject.Find( "cubeBlanket" ).GetComponent<Animation>().Stop( "shakeBlanket" );
		GameObject.Find( "cubeBlanket" ).GetComponent<Animation>().Play( "spriteBlanketGrow" );
		GameObject.Find( "popUpBlanketSound" ).GetComponent<AudioSource>().Play();
		
		///
		/// jala al mapa
		/// 
		StartCoroutine( CreateBoard() );
	}

	///
	/// fireworks ------------------------
	/// 
	public void DoFireworks( int whoWon ){
		// Launches ten fireworks for the winning side, each after a whole-second delay from 0 to
		// 4, since the integer Random.Range excludes 5. All of them fire well within the 9 seconds
		// DoWinnerScreen waits.
		for( int x=0; x<10; x++ ){
			float waitTime = Random.Range( 0,5 );
			StartCoroutine( FireFireBall( waitTime, whoWon ) );
		}
	}

	public IEnumerator FireFireBall( float waitTime, int whoWon ){
		yield return new WaitForSeconds( waitTime );
		// Height is an integer from 1 to 9. Player 1's fireworks start left of the board at x -2,
		// turned -90 degrees; player 2's start right of it at x 12, turned +90. Any other whoWon
		// spawns nothing.
		float posY = Random.Range( 1, 10 );
		if ( whoWon == 1 ){
			Instantiate( prefFirework, new Vector3( -2, posY, 0 ), Quaternion.Euler( new Vector3( 0,0,-90 ) ) );
		}else if ( whoWon == 2 ){
			Instantiate( prefFirework, new Vector3( 12, posY, 0 ), Quaternion.Euler( new Vector3( 0,0,90 ) ) );
		}
	}

	/// <summary>
	/// Sets the caption text and replays its fade-in, so a new call replaces any caption shown
	/// before.
	/// </summary>
	public void ShowInfoCaption( string text ){
		GameObject.Find( "infoCaptionText" ).GetComponent<Text>().text = text;
		GameObject.Find( "infoCaption" ).GetComponent<Animation>().Play( "fadeInInfoCaption" );
	}
	
	//logica de GAME OVER
	public void MenuIn() {
		

		// Returns from a finished round to the menu. It restarts the music, hides the result
		// labels, shows the menu, rereads the unlocks, restores player 1's preview, destroys every
		// spawned object by tag, refreshes the scores and hides both poop buttons.
		PlaySoundMap();
		
		///
		/// set SCALE to zero, rite shity code
		/// 
		GameObject.Find( "spriteBlanket" ).transform.localScale = Vector3.zero;
		
		///
		/// set icoUnos en blanco
		/// 
		GameObject.Find( "p1icon" ).GetComponent<Image>().sprite	= Resources.Load<Sprite>( "sprites/transparent" );
		GameObject.Find( "p2icon" ).GetComponent<Image>().sprite	= Resources.Load<Sprite>( "sprites/transparent" );
		
		/// oculta el letreros
		GameObject.Find( "winnerCaption" ).GetComponent<CanvasGroup>().alpha 	= 0;
		GameObject.Find( "p1wins-label" ).GetComponent<CanvasGroup>().alpha 	= 0;
		GameObject.Find( "p2wins-label" ).GetComponent<CanvasGroup>().alpha 	= 0;
		GameObject.Find( "draw-label" ).GetComponent<CanvasGroup>().alpha 		= 0;
			
		///
		/// hace salir el menu
		/// 
			
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().alpha 		= 1;
			
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketGrow" );
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuIn" );

		///
		/// animacion de los items
		/// 
		GameObject.Find( "playerAccesso" ).GetComponent<Animation>().Play( "1" );
		GameObject.Find( "playerSkin" ).GetComponent<Animation>().Play( "3" );

		
		///
		/// priro field, before empiejo se move!!!
		///
		GameObject.Find( "fondoSound" ).GetComponent<AudioSource>().Stop();
		
		///
		/// chekalo bien fin, v1.1.27
		/// 
		FillSkinsPrefArray();
		// Unlocks are reread from PlayerPrefs here, so anything unlocked since Start is picked up
		// before the next selection.
		FillAccessoriesPrefArray();
		

		//chekea el accesorio 0
		if ( iA > -1 && accessoriesPrefArray[ iA ] == 1 ){
			// iA is -1 when the accessory was hidden with the left arrow; the guard keeps that
			// value out of the array index.
			GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA.ToString() ];
			fAcceAvailable = true;
		}
		
		// Setting both skin flags back to true matches the state InitGame required before this
		// round began. Only player 1's skin and accessory previews are redrawn here; player 2's
		// keep what they last showed.
		fSkinAvailable1 = true;
		fSkinAvailable2 = true;
		GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_" + iS ];
		if ( fAcceAvailable && iA != -1 ){
			GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA ];
		}
		
		
		///
		/// arregla todas las animaciones de spanempiar, y demas
		/// 
		GameObject.Find( "cubeGrass" ).GetComponent<cubeGrass>().fgirar = true;
		GameObject.Find( "cubeBlanket" ).GetComponent<Animation>().Play( "blanketOut" );
		StartCoroutine( RemoveTransitionSprite() );

		///
		/// oculta los UI
		/// 
		GameObject.Find( "playersUI" ).GetComponent<CanvasGroup>().alpha 		= 0;
		
		///
		/// destruye objetos!!!
		/// 
		poopArray = GameObject.FindGameObjectsWithTag( "poop" );
		// Each tag is cleared by destroying every object found with it. Both players' pieces carry
		// "mainPlayer", so both groups are removed at once.
		if ( poopArray != null ){
			foreach( var poop in poopArray ){
				Destroy( poop.gameObject );
			}
		}
		bombArray = GameObject.FindGameObjectsWithTag( "bomb" );
		if ( bombArray != null ){
			foreach( var bomba in bombArray ){
				Destroy( bomba.gameObject );
			}
		}
		pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		if ( pikunikusArray != null ){
			foreach( var pik in pikunikusArray ){
				Destroy( pik.gameObject );
			}
		}
		bluePillsArray = GameObject.FindGameObjectsWithTag( "bluePill" );
		if ( bluePillsArray != null ){
			foreach( var bmp in bluePillsArray ){
				Destroy( bmp.gameObject );
			}
		}
		chilisArray = GameObject.FindGameObjectsWithTag( "chili" );
		if ( chilisArray != null ){
			foreach( var chj in chilisArray ){
				Destroy( chj.gameObject );
			}
		}
		bricksArray = GameObject.FindGameObjectsWithTag( "brick" );
		if ( bricksArray != null ){
			foreach( var bri in bricksArray ){
				Destroy( bri.gameObject );
			}
		}
		heartsArray = GameObject.FindGameObjectsWithTag( "heart" );
		if ( heartsArray != null ){
			foreach( var brh in heartsArray ){
				Destroy( brh.gameObject );
			}
		}
		bugsArray = GameObject.FindGameObjectsWithTag( "bug" );
		if ( bugsArray != null ){
			foreach( var brb in bugsArray ){
				Destroy( brb.gameObject );
			}
		}

		///
		/// reinicia los scores
		/// 
		ShowIndicators();

		// Hides both poop buttons and stops them catching touches. When MenuIn is reached from
		// DoWinnerScreen, their ignoreParentGroups has already been cleared.
		GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
		GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().alpha 				= 0;
		GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
		GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().alpha 				= 0;

	}
	
	/// <summary>
	/// Follows sharedGameData.fMute. When sound is on, the menu music starts after a one-second
	/// delay and both music buttons show the on sprite; when muted, the music stops and both
	/// buttons show the off sprite.
	/// </summary>
	private void PlaySoundMap() {
		//música y botón de música!
		if ( sharedGameData.fMute == false ) 
		{
			GameObject.Find( "menuSound" ).GetComponent<AudioSource>().PlayDelayed( 1.0f );
			musicButton.image.sprite 	= spriteMusicU;
			musicButtonVs.image.sprite 	= spriteMusicU;
		}else {
			GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
			musicButton.image.sprite 	= spriteNotMusic;
			musicButtonVs.image.sprite 	= spriteNotMusic;
		}
	}

	/// <summary>
	/// Builds a new board and spawns it piece by piece. Columns 2..8 are first reset to bricks, so
	/// nothing from the previous round survives. Random cells in the quadrant x 2..5, y 0..3 are
	/// then turned empty, heart or bomb and mirrored across both axes. Pills, chilis and green bugs
	/// are then sprinkled on top with point symmetry.
	/// </summary>
	public IEnumerator CreateBoard() {

		// Waits half a second after CoShakeBlanket starts it before building.
		yield return new WaitForSeconds( 0.5f );

		for( int i=2; i<9; i++ ){
			for( int j=0; j<7; j++ ){
				board[ i,j ] = 1;
			}
		}
		
		///
		/// solo espacios vacios
		///
		for( int x=0 ; x<Random.Range( 0,8 ); x++ ){

			// The loop bound Random.Range(0, 8) is drawn again on every check, so the loop ends
			// the first time x is not below a fresh value from 0 to 7. The number of cleared cells
			// therefore varies, and two picks of the same cell clear it only once.
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,4 );
			board[ randomX,randomY ] = 0;

		} //agrega espacios vacios

		
		///
		/// 2 locked heart
		/// 
		for( int x=0 ; x<2; x++ ){
			
			// Two hearts, and below them three bombs, go into the same quadrant. A later pick
			// overwrites an earlier one on the same cell, so collisions leave fewer pieces than
			// the counts, and a bomb can replace a heart or an empty cell.
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,4 );
			board[ randomX,randomY ] = 2;
			
		} //ageegra las vidas no avail
		
		///
		/// 3 bombas
		/// 
		for( int x=0 ; x<3; x++ ){
			
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,4 );
			board[ randomX,randomY ] = 4; // bombas
			
		} //agrega las vainas

		
		///
		/// lleva a simetria
		///

		for( int i=2; i<6; i++ ){
			for( int j=0; j<4; j++ ){
				// Copies each quadrant cell to its three mirror images; for (3, 1) the copies land
				// at (7, 1), (3, 5) and (7, 5). Column 5 and row 3 map onto themselves, and
				// together the four images cover all of columns 2..8 and rows 0..6.
				board[ 10-i, j   ] = board[ i, j ] ;
				board[ i,    6-j ] = board[ i, j ] ;
				board[ 10-i, 6-j ] = board[ i, j ] ;
			}
		}
		
		///
		///  1 pill azul
		///		
		for( int i=0; i<Random.Range ( 0,2 ); i++ ){
			// Unlike the quadrant pieces, pills may land in any row 0..6. Each pill is paired with
			// the cell rotated half a turn about the board centre, so (2, 4) pairs with (8, 2).
			// Because the bound from Random.Range(0, 2) is redrawn on each check, at most one pair
			// is placed, and it overwrites whatever the mirror step left there.
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,7 );
			board[ randomX,randomY ] = 3;
			board[ 10-randomX,6-randomY ] = 3;
		}

		///
		///  0 chili
		///		
		for( int i=0; i<Random.Range( 0,2 ); i++ ){
			// Chili uses the same placement as the pill and can overwrite a pill already placed.
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,7 );
			board[ randomX,randomY ] = 5;
			board[ 10-randomX,6-randomY ] = 5;
		}
		
		

		///
		///  3 bg
		///
		///			
		for( int i=0; i<Random.Range( 0,4 ); i++ ){
			// Green bugs (code 6) use the same paired placement, with a bound drawn from 0..3 on
			// every check, so at most three pairs are placed.
			int randomX, randomY;
			randomX = Random.Range ( 2,6 );
			randomY = Random.Range ( 0,7 );
			board[ randomX,randomY ] = 6;
			board[ 10-randomX,6-randomY ] = 6;
		}


		///
		///  1 orange br
		///
		int skinId;
		// One brick skin from 0..41 is chosen for the whole board, the same range as the player
		// skins.
		skinId = Random.Range ( 0,42 );
		
		///
		///  go through the array to build map
		///  
		float waitTime = 0.0f;
		// Cells are visited column by column, and each spawned piece starts 0.05 seconds after the
		// previous one, so the board appears as a sweep. Empty cells add no delay. A full 49-piece
		// board puts its last piece at 2.4 seconds.
		for( int i=2; i<9; i++ ){
			for( int j=0; j<7; j++ ){
				//empty space
				if ( board[ i,j ] == 1 ){
					StartCoroutine( AddBrick( waitTime, i, j, skinId ) );
					waitTime += 0.05f;
				}

				if ( board[ i,j ] == 2 ){
					StartCoroutine( AddHeart( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 3 ){
					StartCoroutine( AddPill( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 4 ){
					StartCoroutine( AddBomb( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 5 ){
					StartCoroutine( AddChili( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 6 ){
					StartCoroutine( AddBugGreen( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 7 ){
					StartCoroutine( AddBugBlue( waitTime, i, j ) );
					waitTime += 0.05f;
				}
				if ( board[ i,j ] == 8 ){
					StartCoroutine( AddBugRed( waitTime, i, j ) );
					waitTime += 0.05f;
				}

			}
		}
		// The players arrive one second after the last piece was scheduled.
		waitTime ++;
		StartCoroutine( AddPlayers( waitTime ) );
	}
	
	/// <summary>
	/// k selects the brick skin. The brick's sprite comes from "bricks_" + k, and its skinID is "s"
	/// + k, the same form as the skin unlock keys read by FillSkinsPrefArray.
	/// </summary>
	public IEnumerator AddBrick( float waitTime, int i, int j, int k ) {
		yield return new WaitForSeconds( waitTime );
		
		// Board indices are used directly as world coordinates, so cell [4, 2] spawns at (4, 2,
		// 0).
		gBrickPref = Instantiate( brickPref, new Vector3( i, j, 0 ), transform.rotation );
		gBrickPref.transform.Find( "sprite" ).GetComponent<SpriteRenderer>().sprite = sharedGameData.dictSpritesBricks[ "bricks_" + k.ToString() ];
		gBrickPref.GetComponent<brick>().skinID = "s" + k.ToString();
		DoSpawnSound();
	}
	
	/// <summary>
	/// The remaining Add* coroutines follow the same pattern: wait, spawn one prefab at the cell's
	/// world position, then play a random spawn sound.
	/// </summary>
	public IEnumerator AddBomb( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( bombPref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}
	
	public IEnumerator AddBugGreen( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( bugGreenPref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}
	
	public IEnumerator AddBugBlue( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( bugBluePref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}
	public IEnumerator AddBugRed( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( bugRedPref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}

	//hostelera
	public IEnumerator AddHeart( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );

		// Among board pieces, only hearts spawn with a fixed -90 degree turn instead of this
		// object's rotation.
		Instantiate( heartPref, new Vector3( i, j, 0 ), Quaternion.Euler( new Vector3( 0,0,-90 ) ) );
		DoSpawnSound();
	}

	//anfetapirulina!!!
	public IEnumerator AddPill( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( bluePillPref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}

	//chili!!!
	public IEnumerator AddChili( float waitTime, int i, int j ) {
		yield return new WaitForSeconds( waitTime );
		
		Instantiate( chiliPref, new Vector3( i, j, 0 ), transform.rotation );
		DoSpawnSound();
	}


	/// <summary>
	/// Opens the round. The players' UI fades in at once; after waitTime, each player's first heart
	/// is lit, both player prefabs appear, the background music starts unless muted, and the
	/// caption shows.
	/// </summary>
	public IEnumerator AddPlayers( float waitTime ) {

		GameObject.Find( "playersUI" ).GetComponent<Animation>().Play( "fadeInPlayersUI" );
		yield return new WaitForSeconds( waitTime );
		

		///
		/// shake heart 1 P1 y P2
		/// 
		GameObject.Find( "p1heart1" ).GetComponent<Animation>().Play( "shake" );
		GameObject.Find( "p2heart1" ).GetComponent<Animation>().Play( "shake" );
		GameObject.Find( "p1heart1" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heart-small-activated", typeof(Sprite) );
		GameObject.Find( "p2heart1" ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heart-small-activated", typeof(Sprite) );

		// Players start on row 3 at columns 0 and 10, outside the columns CreateBoard fills.
		Instantiate( player1Pref, new Vector3( 0, 3, 0 ), transform.rotation );
		Instantiate( player2Pref, new Vector3( 10, 3, 0 ), transform.rotation );
		DoSpawnSound();

		if ( sharedGameData.fMute == false ) {
			GameObject.Find( "fondoSound" ).GetComponent<AudioSource>().Play();
		}

		///
		/// alert 3, 2, 1 gooo!!!
		/// 
		ShowInfoCaption( "Eat the pikunikus!!!" );
		// The transition layer keeps blocking UI clicks, and fPartidaActiva stays false, through
		// the 2-second caption; only then do swipes, poops and the bars start.
		yield return new WaitForSeconds( 2 );
		GameObject.Find( "transitionSideUI" ).GetComponent<CanvasGroup>().blocksRaycasts = false; //obstaculo de no tocar el menu si esta durante la transicion
		fPartidaActiva = true;
		fPoopBarDoFill1 = fPoopBarDoFill2 = true;

	}

	public void DoSpawnSound(){
		// Random.Range(0, 4) yields 0..3, so each of the four spawn sounds is equally likely.
		int rand = Random.Range( 0,4 );
		switch( rand ){
		case 0: GameObject.Find( "spawn1Sound" ).GetComponent<AudioSource>().Play(); break;
		case 1: GameObject.Find( "spawn2Sound" ).GetComponent<AudioSource>().Play(); break;
		case 2: GameObject.Find( "spawn3Sound" ).GetComponent<AudioSource>().Play(); break;
		case 3: GameObject.Find( "spawn4Sound" ).GetComponent<AudioSource>().Play(); break;
		}
	}
	
	///
	/// exit game in android oni
	/// 
	public void ExitGame() {
		Application.Quit();
	}

	/// <summary>
	/// Shows the transition sprite for half a second, then hides it again.
	/// </summary>
	public IEnumerator RemoveTransitionSprite() {
		GameObject.Find( "transitionSprite" ).GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds( 0.5f );
		GameObject.Find( "transitionSprite" ).GetComponent<SpriteRenderer>().enabled = false;
	}
	
	//filla p1 y p2 las skins
	public void FillSkinsPrefArray() {
		
		//el skin 0 siempre esta disponible
		skinsPrefArray[ 0 ] = 1;
		// Skin 0 is always marked unlocked. Skins 1..41 are unlocked only when PlayerPrefs holds 1
		// under "s" plus the index; a missing key reads as 0, so that skin stays locked.
		for( int i = 1; i < 42; i ++ ) {
			
			//el skin esta disponible
			if ( PlayerPrefs.GetInt( "s" + i ) == 1 ) {
				skinsPrefArray[ i ] = 1;
			} else {
				skinsPrefArray[ i ] = 0;
			}
		}
	}
	
	public void FillAccessoriesPrefArray() {

		// Accessory 0 is always marked unlocked.
		accessoriesPrefArray[ 0 ] = 1;
		
		//ultimo accesorio desbloqueado
		int lastAccessory = PlayerPrefs.GetInt( "Aindex" );
		Debug.Log( "index" + lastAccessory );

		// "Aindex" counts unlocked accessories from the start: a value of 4 marks 1, 2 and 3, with
		// 0 set above. Entries are only ever set to 1, so nothing here locks an accessory again.
		// The value must not exceed 29, the array's length.
		for( int i = 1; i < lastAccessory; i ++ ){
			
			//el accesorio esta disponible
			accessoriesPrefArray[ i ] = 1;
		}
	}
	
	/// <summary>
	/// Steps player 1's skin preview right, stopping at 41 with wrongSound. A locked skin shows its
	/// locked sprite, hides the face overlay "cara" and clears fSkinAvailable1, so InitGame will
	/// refuse to start.
	/// </summary>
	public void RightArrowSkin() {
		if( iS + 1 <= 41 ) {
			iS ++;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( skinsPrefArray[ iS ] == 1 ) {
				GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_" + iS.ToString() ];
				GameObject.Find( "cara" ).GetComponent<CanvasGroup>().alpha = 1;
				fSkinAvailable1 = true;
			} else {
				GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesL[ "comidaLocked_" + iS.ToString() ];
				GameObject.Find( "cara" ).GetComponent<CanvasGroup>().alpha = 0;
				fSkinAvailable1 = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Same stepping for player 2, using playerSkin2, cara2 and fSkinAvailable2.
	/// </summary>
	public void RightArrowSkin2() {
		if( iS2 + 1 <= 41 ) {
			iS2 ++;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( skinsPrefArray[ iS2 ] == 1 ) {
				GameObject.Find( "playerSkin2" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_" + iS2.ToString() ];
				GameObject.Find( "cara2" ).GetComponent<CanvasGroup>().alpha = 1;
				fSkinAvailable2 = true;
			} else {
				GameObject.Find( "playerSkin2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesL[ "comidaLocked_" + iS2.ToString() ];
				GameObject.Find( "cara2" ).GetComponent<CanvasGroup>().alpha = 0;
				fSkinAvailable2 = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	

	/// <summary>
	/// Steps left, stopping at 0; each step applies the same unlocked or locked display as
	/// RightArrowSkin.
	/// </summary>
	public void LeftArrowSkin() {
		if( iS - 1 >= 0 ) {
			iS --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( skinsPrefArray[ iS ] == 1 ) {
				GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_" + iS.ToString() ];
				GameObject.Find( "cara" ).GetComponent<CanvasGroup>().alpha = 1;
				fSkinAvailable1 = true;
			} else {
				GameObject.Find( "playerSkin" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesL[ "comidaLocked_" + iS.ToString() ];
				GameObject.Find( "cara" ).GetComponent<CanvasGroup>().alpha = 0;
				fSkinAvailable1 = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	public void LeftArrowSkin2() {
		if( iS2 - 1 >= 0 ) {
			iS2 --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( skinsPrefArray[ iS2 ] == 1 ) {
				GameObject.Find( "playerSkin2" ).GetComponent<Image>().sprite = sharedGameData.dictSprites[ "comida_" + iS2.ToString() ];
				GameObject.Find( "cara2" ).GetComponent<CanvasGroup>().alpha = 1;
				fSkinAvailable2 = true;
			} else {
				GameObject.Find( "playerSkin2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesL[ "comidaLocked_" + iS2.ToString() ];
				GameObject.Find( "cara2" ).GetComponent<CanvasGroup>().alpha = 0;
				fSkinAvailable2 = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}

	///
	/// accessorios
	/// 
	public void RightArrowAccesso() {
		// Steps player 1's accessory right, up to 28. The image is enabled first because
		// LeftArrowAccesso may have hidden it at -1. From -1, a step lands on accessory 0, which
		// is always unlocked.
		if( iA + 1 <= 28 ) {
			iA ++;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
			GameObject.Find( "playerAccesso" ).GetComponent<Image>().enabled = true;

			if ( accessoriesPrefArray[ iA ] == 1 ) {
				GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA.ToString() ];
				fAcceAvailable = true;
			} else {
				GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL[ "aLocked_" + iA.ToString() ];
				fAcceAvailable = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	public void RightArrowAccesso2() {
		if( iA2 + 1 <= 28 ) {
			iA2 ++;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
			GameObject.Find( "playerAccesso2" ).GetComponent<Image>().enabled = true;

			if ( accessoriesPrefArray[ iA2 ] == 1 ) {
				GameObject.Find( "playerAccesso2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA2.ToString() ];
				fAcceAvailable2 = true;
			} else {
				GameObject.Find( "playerAccesso2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL[ "aLocked_" + iA2.ToString() ];
				fAcceAvailable2 = false;
			}
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	

	public void LeftArrowAccesso() {
		// Steps left as far as 0 with the usual locked check. One more step takes iA to -1 and
		// hides the image without changing fAcceAvailable; a step below -1 plays wrongSound.
		if( iA - 1 >= 0 ) {
			iA --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( accessoriesPrefArray[ iA ] == 1 ) {
				GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA.ToString() ];
				fAcceAvailable = true;
			} else {
				GameObject.Find( "playerAccesso" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL[ "aLocked_" + iA.ToString() ];
				fAcceAvailable = false;
			}
		} else if ( iA - 1 == -1 ){
			iA --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
			GameObject.Find( "playerAccesso" ).GetComponent<Image>().enabled = false;
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}
	
	
	/// <summary>
	/// Player 2 version, with the same stop at -1 on iA2.
	/// </summary>
	public void LeftArrowAccesso2() {
		if( iA2 - 1 >= 0 ) {
			iA2 --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();

			if ( accessoriesPrefArray[ iA2 ] == 1 ) {
				GameObject.Find( "playerAccesso2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAc[ "a_" + iA2.ToString() ];
				fAcceAvailable2 = true;
			} else {
				GameObject.Find( "playerAccesso2" ).GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL[ "aLocked_" + iA2.ToString() ];
				fAcceAvailable2 = false;
			}
		} else if ( iA2 - 1 == -1 ){
			iA2 --;

			GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
			GameObject.Find( "playerAccesso2" ).GetComponent<Image>().enabled = false;
		} else {
			GameObject.Find( "wrongSound" ).GetComponent<AudioSource>().Play();
		}
	}

	
	/// <summary>
	/// Toggles sharedGameData.fMute with a click sound and starts or stops the menu music. Both
	/// music buttons get matching normal and highlighted sprites, while the pressed sprite stays
	/// spriteMusicP in both states.
	/// </summary>
	public void MuteSound() {
		///
		/// v1.1.39 correc el sprite state
		/// 
		SpriteState st = new SpriteState();

		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		
		if ( sharedGameData.fMute == false ) {
			sharedGameData.fMute = true;
			GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
			musicButton.image.sprite = spriteNotMusic;			
			musicButtonVs.image.sprite = spriteNotMusic;			

			st.highlightedSprite 	= spriteNotMusic;
			st.pressedSprite 		= spriteMusicP;

			
		}else {
			sharedGameData.fMute = false;
			GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Play();
			musicButton.image.sprite 		= spriteMusicU;  
			musicButtonVs.image.sprite 		= spriteMusicU;  

			st.highlightedSprite 	= spriteMusicU;
			st.pressedSprite 		= spriteMusicP;
		}

		///
		/// v1.1.39 cambio de sprites
		/// 
		musicButton.spriteState = st;
		musicButtonVs.spriteState = st;

	}
	
	///
	/// Actiaaliza los controles guardados en la P.S
	/// 
	void ShowIndicators() {
		// Refreshes the play count from PlayerPrefs and the two session scores.
		GameObject.Find( "playsText" ).GetComponent<Text>().text = "You've played: " + PlayerPrefs.GetInt("cntPlays").ToString() + " times";
		player1ScoreText.text = player1Score.ToString();
		player2ScoreText.text = player2Score.ToString();
	}

	//info
	public void InfoBack() {
		// InfoBack and InfoGo swap the info and menu panels by changing alpha, interactable and
		// blocksRaycasts together, so the hidden panel neither shows nor takes touches.
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().blocksRaycasts = false;		
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().blocksRaycasts = true;
	}

	//info
	public void InfoGo() {
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find( "menuMobile" ).GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find( "infoMobile" ).GetComponent<CanvasGroup>().blocksRaycasts = true;
	}

	//info
	public void VersusGo() {
		GameObject.Find( "letras" ).GetComponent<CanvasGroup>().alpha = 0;
		// Switching to the versus menu also moves blanketMobile to x 0. VersusBack returns it to x
		// 135 and shows the "letras" group again.
		GameObject.Find( "blanketMobile" ).GetComponent<RectTransform>().localPosition = new Vector3( 0,0,0 );
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().blocksRaycasts = true;
	}

	//info
	public void VersusBack() {
		GameObject.Find( "letras" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "blanketMobile" ).GetComponent<RectTransform>().localPosition = new Vector3( 135,0,0 );
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find( "versusMenu" ).GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find( "mainMenu" ).GetComponent<CanvasGroup>().blocksRaycasts = true;
	}



	private void DoBiteSound(){
		// Random.Range(1, 8) yields 1..7, one value per bite sound.
		int rand = Random.Range( 1,8 );
		switch( rand ){
		case 1:GameObject.Find( "b1Sound" ).GetComponent<AudioSource>().Play(); break;
		case 2:GameObject.Find( "b2Sound" ).GetComponent<AudioSource>().Play(); break;
		case 3:GameObject.Find( "b3Sound" ).GetComponent<AudioSource>().Play(); break;
		case 4:GameObject.Find( "b4Sound" ).GetComponent<AudioSource>().Play(); break;
		case 5:GameObject.Find( "b5Sound" ).GetComponent<AudioSource>().Play(); break;
		case 6:GameObject.Find( "b6Sound" ).GetComponent<AudioSource>().Play(); break;
		case 7:GameObject.Find( "b7Sound" ).GetComponent<AudioSource>().Play(); break;
		}
	}

	///
	/// doo gain haeart
	/// 
	public void DoGainHeartLogic( string name ) {

		///
		/// LOGICA DE PIKUNIKUS!!!
		/// 
		pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
		// The heart count equals the number of "mainPlayer" objects named name; with 3 copies,
		// slots 1, 2 and 3 are lit and slot 3 shakes. Any name other than player 1's clone name
		// updates player 2's slots.
		int cntHearts = 0;
		foreach( var pik in pikunikusArray ){
			if ( name == pik.name ) {
				cntHearts ++;
			}
		}
		
		///
		/// le damos todo los cuernos hasta aqui player 1
		/// 
		if ( name == "mainPlayerVs1(Clone)" ) {
			for( int i=1;i<=cntHearts;i++ ){
				GameObject.Find( "p1heart" + i.ToString() ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heart-small-activated", typeof(Sprite) );			
			}
			GameObject.Find( "p1heart" + cntHearts.ToString() ).GetComponent<Animation>().Play( "shake" );
		}else {
			for( int i=1;i<=cntHearts;i++ ){
				GameObject.Find( "p2heart" + i.ToString() ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heart-small-activated", typeof(Sprite) );			
			}
			GameObject.Find( "p2heart" + cntHearts.ToString() ).GetComponent<Animation>().Play( "shake" );
		}
		
	}
	
	/// 
	/// logica para cuando el guey pierde vida y chequar si alfin se murio
	/// 
	public void DoLoseHeartLogic( string name ) {
		// Public entry point for losing a heart; the work runs as a coroutine so it can wait
		// before counting.
		StartCoroutine( CoDoLoseHeartLogic( name ) );
	}

	/// <summary>
	/// Plays the death sound, waits half a second, then recounts both groups and updates the dying
	/// player's heart slots. Every "mainPlayer" object not named name counts toward the other
	/// player.
	/// </summary>
	IEnumerator CoDoLoseHeartLogic( string name ) {
		
		//get cntHearts left p1
		GameObject.Find( "moriSound" ).GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds( 0.5f );
		int cntHearts1 = 0;
		int cntHearts2 = 0;
		if ( name == "mainPlayerVs1(Clone)" ){
			pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
			foreach( var pik in pikunikusArray ){
				if ( name == pik.name ) {
					cntHearts1 ++;
				}else {
					cntHearts2 ++;
				}
			}

			//solo el player MENOR a la cntHearts
			for ( int i=9;i>cntHearts1;i-- ){
				// Empties slots from 9 down to one above the count, so with 3 copies left, slots
				// 9..4 turn empty and slot 3 shakes. A count of 0 empties all nine and shakes
				// none.
				GameObject.Find( "p1heart" + i.ToString() ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
			}
			if ( cntHearts1 > 0 ){
				GameObject.Find( "p1heart" + cntHearts1.ToString() ).GetComponent<Animation>().Play( "shake" );
			}

			if ( cntHearts1 <= 0 && fPartidaActiva ){
				if( coroutineCheckWinner != null ){
					StopCoroutine( coroutineCheckWinner );
				}
				// A player at zero starts the winner check only during a round. Any pending check
				// is stopped first, so when both players fall within the 0.1 seconds it waits, the
				// later call decides. For example, player 1 at 0 against 2 starts one check;
				// player 2 reaching 0 replaces it with a 0 against 0 check, which is a draw.
				coroutineCheckWinner = StartCoroutine( CheckWinner( cntHearts1, cntHearts2 ) );
			}

		}else { //jugador 2
			pikunikusArray = GameObject.FindGameObjectsWithTag( "mainPlayer" );
			foreach( var pik in pikunikusArray ){
				if ( name == pik.name ) {
					cntHearts2 ++;
				}else {
					cntHearts1 ++;
				}
			}

			//solo el player MENOR a la cntHearts
			for ( int i=9;i>cntHearts2;i-- ){
				GameObject.Find( "p2heart" + i.ToString() ).GetComponent<Image>().sprite = (Sprite)Resources.Load( "sprites/heartEmpty-small-activated", typeof(Sprite) );
			}
			if ( cntHearts2 > 0 ){
				GameObject.Find( "p2heart" + cntHearts2.ToString() ).GetComponent<Animation>().Play( "shake" );
			}

			if ( cntHearts2 <= 0 && fPartidaActiva ){
				if( coroutineCheckWinner != null ){
					StopCoroutine( coroutineCheckWinner );
				}
				coroutineCheckWinner = StartCoroutine( CheckWinner( cntHearts1, cntHearts2 ) );
			}

		}

	}

	/// <summary>
	/// After 0.1 seconds, ends the round and compares the counts; exactly one branch matches. A
	/// draw gives both players a point and uses result screen 3.
	/// </summary>
	IEnumerator CheckWinner(int currentHearts1, int currentHearts2) {
		yield return new WaitForSeconds( 0.1f );

		fPartidaActiva = false;

		if ( currentHearts1 > currentHearts2 ) {
			player1Score ++;
			StartCoroutine( DoWinnerScreen( 1 ) );
		}
		if ( currentHearts2 > currentHearts1 ) {
			player2Score ++;
			StartCoroutine( DoWinnerScreen( 2 ) );
		}
		if ( currentHearts1 == currentHearts2 ) {
			player2Score ++;
			player1Score ++;
			StartCoroutine( DoWinnerScreen( 3 ) );
		}

	}
	
	IEnumerator DoWinnerScreen( int winner ) {

		//stopea las barras de caca!
		fPoopBarDoFill1 = fPoopBarDoFill2 = false;
		// Stops both bars and disables both poop buttons so nothing fires on the result screen;
		// MenuIn fades the buttons out later.
		fPoopBarFull1 = fPoopBarFull2 = false;
		currentPoopBarAmount1 = currentPoopBarAmount2 = 0;
		GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().ignoreParentGroups	= false;
		GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().ignoreParentGroups	= false;
		GameObject.Find( "poopButton1" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
		GameObject.Find( "poopButton2" ).GetComponent<CanvasGroup>().blocksRaycasts 	= false;
		GameObject.Find( "fondoSound" ).GetComponent<AudioSource>().Stop();
		GameObject.Find( "finalBiteSound" ).GetComponent<AudioSource>().Play();
		// Allows 2 seconds for the final bite sound before showing the result.
		yield return new WaitForSeconds( 2 );
		GameObject.Find( "playersUI" ).GetComponent<Animation>().Play( "fadeOutPlayersUI" );
		GameObject.Find( "winnerCaption" ).GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabel" );
		
		//permite ingreso al alfin!!!

		float waitTime = 0.0f;
		if ( winner == 1 ) {
			GameObject.Find( "p1wins-label" ).GetComponent<CanvasGroup>().alpha = 1;
			GameObject.Find( "p1wins-label" ).GetComponent<Animation>().Play( "fadeInPlayersUI" );
			PlaySoundWiner();
			DoFireworks( 1 );
			// A win holds the result for 9 seconds, covering fireworks launched up to 4 seconds
			// in; a draw holds it for 5 seconds with no fireworks.
			waitTime = 2*4+1;

		} else if ( winner == 2 ) {
			GameObject.Find( "p2wins-label" ).GetComponent<CanvasGroup>().alpha = 1;
			GameObject.Find( "p2wins-label" ).GetComponent<Animation>().Play( "fadeInPlayersUI" );
			PlaySoundWiner();
			DoFireworks( 2 );
			waitTime = 2*4+1;
		} else if ( winner == 3 ){
			GameObject.Find( "draw-label" ).GetComponent<CanvasGroup>().alpha = 1;
			GameObject.Find( "draw-label" ).GetComponent<Animation>().Play( "fadeInPlayersUI" );
			PlaySoundDraw();
			waitTime = 5;
		}
		
		yield return new WaitForSeconds( waitTime );
		// After the hold, the ad counter advances and MenuIn brings back the menu for the next
		// round.
		DoAds();		
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabelOut" );
		MenuIn();
	}

	///
	/// AdMOd
	/// 
	void DoAds() {
		
		///
		/// advertisement cada 5 veces
		///
		sharedGameData.cntAds ++;
		// The counter lives in sharedGameData, so it carries over between rounds. Finishes 1 to 4
		// do nothing; the fifth resets it to 0 and shows an ad through Unity Ads.
		if ( sharedGameData.cntAds >= 5 ) {
			sharedGameData.cntAds = 0;
			Advertisement.Show();
		}
	}

	///
	/// sonidos GAME OVER
	/// 
	private void PlaySoundDraw() {
		// Both result sounds are loaded from Resources on demand and played with PlayOneShot on
		// timerSound, so they do not replace that source's own clip.
		AudioClip snd = (AudioClip) Resources.Load( "sounds/lose", typeof(AudioClip) );
		GameObject.Find( "timerSound" ).GetComponent<AudioSource>().PlayOneShot( snd );
	}

	private void PlaySoundWiner() {
		AudioClip snd = (AudioClip) Resources.Load( "sounds/winer", typeof(AudioClip) );
		GameObject.Find( "timerSound" ).GetComponent<AudioSource>().PlayOneShot( snd );
	}

	//go to map
	public void GoToMap(){
		StartCoroutine( CoGoToMap() );
	}

	/// <summary>
	/// The three scene switches share one pattern: stop the menu music, play the click, run the
	/// exit animations, wait 2 seconds for them, then load "map1", "soloMenu" or "solo".
	/// </summary>
	public IEnumerator CoGoToMap(){
		GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabel" );
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuOut" );
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketShrink" );
		yield return new WaitForSeconds( 2 );
		SceneManager.LoadScene( "map1" );
	}


	//go to solo menu
	public void GoToSoloMenu(){
		StartCoroutine( CoGoToSoloMenu() );
	}
	

	//go to solo menu
	public IEnumerator CoGoToSoloMenu(){
		GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabel" );
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuOut" );
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketShrink" );
		yield return new WaitForSeconds( 2 );
		SceneManager.LoadScene( "soloMenu" );
	}


	//go to solo 
	public void GoToSolo(){
		StartCoroutine( CoGoToSolo() );
	}
	
	//go to solo 
	public IEnumerator CoGoToSolo(){
		GameObject.Find( "menuSound" ).GetComponent<AudioSource>().Stop();
		GameObject.Find( "botonSound" ).GetComponent<AudioSource>().Play();
		GameObject.Find( "winnerBackground" ).GetComponent<Animation>().Play( "fadeLabel" );
		GameObject.Find( "menuMobile" ).GetComponent<Animation>().Play( "menuOut" );
		GameObject.Find( "blanketMobile" ).GetComponent<Animation>().Play( "blanketShrink" );
		yield return new WaitForSeconds( 2 );
		SceneManager.LoadScene( "solo" );
	}
	

	/// <summary>
	/// id de los usuarios
	/// </summary>
	public void CreateUserID(){
		// Builds a 10-character ID from the 36 lowercase letters and digits; Random.Range(0,
		// Length) yields 0..35, so every character can be picked. The ID is random and is not
		// checked for uniqueness.
		string id = string.Empty;
		for( int i=0; i<10; i++ ){
			id += "abcdefghijklmnopqrstuvwxyz0123456789"[ Random.Range( 0,"abcdefghijklmnopqrstuvwxyz0123456789".Length ) ];
		}
		PlayerPrefs.SetString( "myID", id );
		GameObject.Find ( "IDText" ).GetComponent<Text>().text = id;
	}

	public void DoBugSound(){
		// Random.Range(0, 5) yields 0..4, one value per bug death sound.
		int rand = Random.Range ( 0,5 );
		switch( rand ){
		case 0: GameObject.Find( "bugDeath1Sound" ).GetComponent<AudioSource>().Play(); break;
		case 1: GameObject.Find( "bugDeath2Sound" ).GetComponent<AudioSource>().Play(); break;
		case 2: GameObject.Find( "bugDeath3Sound" ).GetComponent<AudioSource>().Play(); break;
		case 3: GameObject.Find( "bugDeath4Sound" ).GetComponent<AudioSource>().Play(); break;
		case 4: GameObject.Find( "bugDeath5Sound" ).GetComponent<AudioSource>().Play(); break;
		}
	}
}
