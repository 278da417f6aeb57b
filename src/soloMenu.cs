/*
 * Runs the menu shown after a solo game. It shows the current and best score, toggles music, lets
 * the player browse skins and accessories, and loads the solo or versus scene. Unlock state is
 * read from PlayerPrefs into two arrays that the arrow handlers check, while the chosen indices
 * and availability flags live in static sharedGameData fields. A new best score is saved locally
 * and posted to an online leaderboard: SendScore registers or renames the player's entry, then
 * GetScores fills the three list texts and GetMyRank fills the rank text. Start must wire the
 * fields before anything else uses them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using SimpleJSON;
using System.Collections.Generic;

public class soloMenu : MonoBehaviour
{
	
	/// <summary>
	/// Leaderboard columns hold newline-joined strings with one line per entry, so line k of each
	/// column belongs to the same entry.
	/// </summary>
	Text rankListText;
	Text nameListText;
	Text killsListText;
	/// <summary>
	/// inputText holds what the player typed, and placeholderText shows the stored name.
	/// </summary>
	Text inputText;
	Text placeholderText;
	/// <summary>
	/// Shows the player's own global rank, written by GetMyRank.
	/// </summary>
	Text rankText;
	Button musicButton;
	public Sprite spriteNotMusic;
	public Sprite spriteMusicP;
	public Sprite spriteMusicU;
	/// <summary>
	/// Unlock flags indexed like sharedGameData.iS and iA, where 1 is unlocked and 0 is locked.
	/// Start sizes them 42 and 29, so valid indices are 0-41 and 0-28, matching the arrow bounds.
	/// </summary>
	int[] skinsPrefArray;
	int[] accessoriesPrefArray;

	void Awake()
	{
		// GameObject.Find only returns active objects, so these panels can't be found by name
		// again after this. The rest of the code works with the Mobile-suffixed panels.
		GameObject.Find("menu").SetActive(false);
		GameObject.Find("blanket").SetActive(false);
		GameObject.Find("leaderBoardMenu").SetActive(false);

	}
	void Start () 
	{		
		// Must be found before PlaySoundMap, which sets this button's sprites.
		musicButton = GameObject.Find("musicButton").GetComponent<Button>();
		
		PlaySoundMap();
		// The arrays are allocated before the fill methods write to them, and filled before
		// SetUiSkinAccessory reads them.
		skinsPrefArray = new int [42];
		accessoriesPrefArray = new int [29];
		FillSkinsPrefArray();
		FillAccessoriesPrefArray();
		SetUiSkinAccessory();

		GameObject.Find("blackScreenUI").GetComponent<Animation>().Play("fadeOutPlayersUI");
		GameObject.Find("blanketMobile").GetComponent<Animation>().Play("blanketGrow");

		// These texts are resolved before CheckNewScore runs. A new best score starts SendScore,
		// which writes placeholderText and the list texts immediately, before its first yield.
		rankListText = GameObject.Find("rankListText").GetComponent<Text>();
		nameListText = GameObject.Find("nameListText").GetComponent<Text>();
		killsListText = GameObject.Find("killsListText").GetComponent<Text>();
		inputText = GameObject.Find("inputText").GetComponent<Text>();
		placeholderText = GameObject.Find("placeholderText").GetComponent<Text>();
		rankText = GameObject.Find("rankText").GetComponent<Text>();
		CheckNewScore(sharedGameData.cScore);

	
		
	}	



	/// <summary>
	/// Sets the music state on scene entry from fMute. Unmuted starts the track after a 1-second
	/// delay and uses the normal sprites; muted stops it and shows spriteNotMusic. Both states use
	/// the same pressed sprite.
	/// </summary>
	void PlaySoundMap()
	{
		SpriteState ss = new SpriteState();

		if(sharedGameData.fMute==false)
		{
			GameObject.Find("soloMenuSound").GetComponent<AudioSource>().PlayDelayed(1);
			musicButton.image.sprite = spriteMusicU;
			ss.highlightedSprite = spriteMusicU;
			ss.pressedSprite = spriteMusicP;
		}
		else
		{
			GameObject.Find("soloMenuSound").GetComponent<AudioSource>().Stop();
			musicButton.image.sprite = spriteNotMusic;
			ss.highlightedSprite = spriteNotMusic;
			ss.pressedSprite = spriteMusicP;
		}
		// SpriteState is a struct returned by a property, so its fields are set on a local copy
		// that is then written back whole.
		musicButton.spriteState = ss;
	}

	/// <summary>
	/// Swaps from the leaderboard panel to the main menu by setting alpha, interactable and
	/// blocksRaycasts together. A hidden group that still blocks raycasts would keep swallowing
	/// clicks.
	/// </summary>
	public void RankBack()
	{
		GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().alpha = 0f;
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().alpha = 1f;
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().blocksRaycasts = true;
	}
	
	/// <summary>
	/// Mirror of RankBack. It then resubmits the saved best score, which reloads the leaderboard on
	/// success.
	/// </summary>
	public void RankGo()
	{
		GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().alpha = 0f;
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("menuMobile").GetComponent<CanvasGroup>().blocksRaycasts = false;
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().alpha = 1f;
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find("leaderBoardMenuMobile").GetComponent<CanvasGroup>().blocksRaycasts = true;

		StartCoroutine(SendScore(PlayerPrefs.GetInt("hScore")));
	}



	public void GoToSolo()
	{
		StartCoroutine(CoGoToSolo());
	}
	/// <summary>
	/// Leaves for the solo scene only while fSkinAvailable is true, a flag the skin handlers set;
	/// otherwise it only plays the error sound. The 2-second wait lets the out animations play and
	/// is scaled by Time.timeScale.
	/// </summary>
	public IEnumerator CoGoToSolo()
	{
		if(sharedGameData.fSkinAvailable==true)
		{
			GameObject.Find("soloMenuSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
			GameObject.Find("transitionSound").GetComponent<AudioSource>().Play();
			GameObject.Find("transitionSideUI").GetComponent<transitionSide>().DoAnimation();
			GameObject.Find("menuMobile").GetComponent<Animation>().Play("menuOut");
			GameObject.Find("blanketMobile").GetComponent<Animation>().Play("blanketShrink");
			yield return new WaitForSeconds(2.0f);
			SceneManager.LoadScene("solo", LoadSceneMode.Single);
		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
		}
	}

	public void GoToMenu()
	{
		StartCoroutine(CoGoToMenu());
	}
	/// <summary>
	/// Fades to black and blocks raycasts so clicks can't reach the menu during the 2-second wait
	/// before the versus scene loads.
	/// </summary>
	public IEnumerator CoGoToMenu()
	{	
		GameObject.Find("soloMenuSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
		GameObject.Find("blackScreenUI").GetComponent<Animation>().Play("fadeInPlayersUI");
		GameObject.Find("blackScreenUI").GetComponent<CanvasGroup>().blocksRaycasts=true;
		yield return new WaitForSeconds(2.0f);

		SceneManager.LoadScene("versus", LoadSceneMode.Single);
	}

	/// <summary>
	/// Toggles fMute and the music. Unlike PlaySoundMap, unmuting restarts the track at once, with
	/// no delay.
	/// </summary>
	public void MuteSound()
	{
		SpriteState ss = new SpriteState();
		GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
		if(sharedGameData.fMute==false)
		{
			sharedGameData.fMute=true;
			GameObject.Find("soloMenuSound").GetComponent<AudioSource>().Stop();
			musicButton.image.sprite = spriteNotMusic;
			ss.highlightedSprite = spriteNotMusic;
			ss.pressedSprite = spriteMusicP;
		}
		else
		{
			sharedGameData.fMute=false;
			GameObject.Find("soloMenuSound").GetComponent<AudioSource>().Play();
			musicButton.image.sprite = spriteMusicU;
			ss.highlightedSprite = spriteMusicU;
			ss.pressedSprite = spriteMusicP;
		}
		musicButton.spriteState = ss;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so any positive first score counts as a
	/// best. Example: with a best of 12 and s of 15, it saves 15, plays the sound, shows the
	/// new-best image and submits 15; s of 12 changes nothing. Both labels are written either way,
	/// the current one from sharedGameData.cScore.
	/// </summary>
	public void CheckNewScore(int s)
	{
		if(s>PlayerPrefs.GetInt("hScore"))
		{
			PlayerPrefs.SetInt("hScore", s);
			GameObject.Find("hsSound").GetComponent<AudioSource>().Play();
			GameObject.Find("new-best-Image").GetComponent<CanvasGroup>().alpha = 1f;

			StartCoroutine(SendScore(s));
		}
		GameObject.Find("currentScoreText").GetComponent<Text>().text = sharedGameData.cScore.ToString();
		GameObject.Find("bestScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("hScore").ToString();
	}

	/// <summary>
	/// Downloads the whole leaderboard as JSON and writes one line per entry into the three column
	/// texts.
	/// </summary>
	IEnumerator GetScores()
	{
		string getScoresUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/json";
		WWW www = new WWW(getScoresUrl);
		yield return www;

		if(www.error ==null)
		{
			var N = JSON.Parse(www.text);
			
			string ranks ="";
			string names = "";
			string kills = "";
			RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
			// Extends the rank column's bottom offset by 30 units per entry from a base of 230.
			// Ten entries give 230 - 300 = -70, and none give 230.
			myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, (230-30f*N["dreamlo"]["leaderboard"]["entry"].Count));
			myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
			for(int k = 0;k<N["dreamlo"]["leaderboard"]["entry"].Count;k++)
			{
				// Ranks are list positions counted from 1, not a field read from the entry.
				ranks+=  (k+1).ToString()+"\n";
				names+=  (string)N["dreamlo"]["leaderboard"]["entry"][k]["name"]+"\n";
				kills+=  (string)N["dreamlo"]["leaderboard"]["entry"][k]["score"]+"\n";

			}
			
			// Runs alongside this coroutine and updates rankText on its own schedule.
			StartCoroutine(GetMyRank());
			// The grow sound plays only while the leaderboard panel sits at local x = 0.
			if(GameObject.Find("leaderBoardMenuMobile").GetComponent<RectTransform>().localPosition.x==0f)
			{
				GameObject.Find("growSound").GetComponent<AudioSource>().Play();
			}
			rankListText.text = ranks;
			nameListText.text = names;
			killsListText.text = kills;
		}
		else
		{
			nameListText.text = "We couldn't get the leaderboard, Check your internet connection :(";
		}
	}

	/// <summary>
	/// Looks up the stored name in pipe-separated form. An empty reply shows the below-5000
	/// message; otherwise the sixth field (index 5) is shown plus one, so a field of 7 displays
	/// rank 8.
	/// </summary>
	IEnumerator GetMyRank()
	{
		string myCurrentName = PlayerPrefs.GetString("myName");
		// EscapeDataString keeps spaces and symbols in the name from breaking the URL path.
		string getMyScoreUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/pipe-get/" + System.Uri.EscapeDataString(myCurrentName);
		WWW www = new WWW(getMyScoreUrl);
		yield return www;
		
		if(www.error==null)
		{
			string tempData = www.text;
			
			if(tempData==string.Empty)
			{
				rankText.text = "My Global Rank: Below 5000";
			}
			else
			{
				string[] myDataString = tempData.Split(new string[]{"|"},System.StringSplitOptions.None);
				int myRank = int.Parse(myDataString[5]) +1;
				rankText.text = "My Global Rank:" +myRank.ToString();
			}
			
		}
		else
		{
			rankText.text = "Check your internet connection :(";
		}
	}

	/// <summary>
	/// Submits highScoreTemp under the stored name, then reloads the board. It first fetches any
	/// entry already filed under that name and compares that entry's fourth field with the stored
	/// myID. With no entry or a matching ID, it adds the score under the name as is. A different ID
	/// means another player holds the name, so it appends a random number, saves and shows the new
	/// name, and adds under it.
	/// </summary>
	IEnumerator SendScore(int highScoreTemp)
	{
		// A missing name gets a fixed prefix plus a random number; the int overload of
		// Random.Range excludes its max, so the suffix runs from 0 to 8999.
		if(PlayerPrefs.GetString("myName")==string.Empty)
		{
			int randomNumber = UnityEngine.Random.Range(0, 9000);
			PlayerPrefs.SetString("myName", "Pikuniku" +randomNumber);
		}
		placeholderText.text = PlayerPrefs.GetString("myName");
		
		string myCurrentName = PlayerPrefs.GetString("myName");
		string myCurrentID = PlayerPrefs.GetString("myID");

		// Clears the columns and shows a loading note until GetScores or an error message replaces
		// it.
		rankListText.text = string.Empty;
		killsListText.text =  string.Empty;
		nameListText.text = "Loading scores...";
		
		string newName = System.Uri.EscapeDataString(myCurrentName);
		
		string getMyScoreUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/pipe-get/" + newName;
		WWW www = new WWW(getMyScoreUrl);
		yield return www;
		
		if(www.error==null)
		{
			string tempData = www.text;
			
			string[] myDataString = tempData.Split(new string[]{"|"},System.StringSplitOptions.None);
			// Splitting an empty reply yields one empty element, so this tests for no existing
			// entry.
			if(myDataString[0]==string.Empty)
			{
				// The add request carries the escaped name, the score, a fixed 0 and the player
				// ID, which stores the ID that later lookups compare.
				string sendScoreUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/add/" + newName + "/" + highScoreTemp + "/" + 0 + "/" +myCurrentID;
				WWW www2 = new WWW(sendScoreUrl);
				yield return www2;
				if(www2.error==null)
				{
					StartCoroutine(GetScores());
				}
				else
				{
					nameListText.text = "We couldn't send your score:( Check your internet connection or try not using weird characters in your Name" ;
					GameObject.Find("emptySound").GetComponent<AudioSource>().Play();
					RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
					// Sets the rank column's bottom offset back to a fixed 200, replacing the
					// per-entry value from GetScores.
					myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, 200f);
					myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
				}
			}
			else 
			{
				// The fourth field holds the ID sent with the entry, so a match means the stored
				// ID already owns this name.
				if(myDataString[3]==myCurrentID)
				{
					string sendScoreUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/add/" + newName + "/" + highScoreTemp + "/" + 0 + "/" +myCurrentID;
					WWW www2 = new WWW(sendScoreUrl);
					yield return www2;
					if(www2.error==null)
					{
						StartCoroutine(GetScores());
					}
					else
					{
						nameListText.text = "We couldn't send your score:( Check your internet connection or try not using weird characters in your Name" ;
						GameObject.Find("emptySound").GetComponent<AudioSource>().Play();
						RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
						myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, 200f);
						myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
					}
				}
				else
				{
					
					int randomNumber = UnityEngine.Random.Range(0, 9000);
					
					// Example: "Player" with a draw of 4821 becomes "Player4821", which is saved
					// and shown in both name texts.
					myCurrentName = myCurrentName + randomNumber;
					PlayerPrefs.SetString("myName", myCurrentName);
					
					placeholderText.text = myCurrentName;
					inputText.text = myCurrentName;
					
					// Escaped again because newName still holds the old name.
					string newName2 = System.Uri.EscapeDataString(myCurrentName);
					
					string sendScoreUrl = "http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/add/" + newName2 + "/" + highScoreTemp + "/" + 0 + "/" +myCurrentID;
					WWW www2 = new WWW(sendScoreUrl);
					yield return www2;
					if(www2.error==null)
					{
						StartCoroutine(GetScores());
					}
					else
					{
						nameListText.text = "We couldn't send your score:( Check your internet connection or try not using weird characters in your Name" ;
						GameObject.Find("emptySound").GetComponent<AudioSource>().Play();
						RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
						myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, 200f);
						myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
					}
				}
			}
			
			
			
		}
		else
		{
			nameListText.text = "We couldn't send your score:( Check your internet connection or try not using weird characters in your Name" ;
			GameObject.Find("emptySound").GetComponent<AudioSource>().Play();
			RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
			myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, 200f);
			myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
		}
	}

	/// <summary>
	/// Accepts only names of at least five characters, so "abcd" is rejected. A valid name is saved
	/// and the best score is resent under it, and SendScore may still append a number if another ID
	/// holds that name.
	/// </summary>
	public void SendNewNameToBoard()
	{
		if(inputText.text!=string.Empty && inputText.text.Length>4)
		{
			PlayerPrefs.SetString("myName", inputText.text);
			StartCoroutine(SendScore(PlayerPrefs.GetInt("hScore")));
		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
			rankListText.text = string.Empty;
			killsListText.text =  string.Empty;
			nameListText.text = "Name to short :(";
			RectTransform myNewRect = GameObject.Find("rankListText").GetComponent<RectTransform>();
			myNewRect.offsetMin = new Vector2(myNewRect.offsetMin.x, 200f);
			myNewRect.offsetMax = new Vector2(myNewRect.offsetMax.x, 0f);
		}
	}


	/// <summary>
	/// Index 0 is always unlocked. Indices 1 to 41 are unlocked only when the key "s" plus the
	/// index holds 1, and a missing key reads as 0, so it stays locked.
	/// </summary>
	public void FillSkinsPrefArray()
	{
		skinsPrefArray[0]=1;
		for (int i = 1; i < 42; i++)
		{ 
			if(PlayerPrefs.GetInt("s"+i)==1)
			{
				skinsPrefArray[i]=1;
			}
			else
			{
				skinsPrefArray[i] = 0;
			}
		}
	}
	/// <summary>
	/// Unlocks indices 0 through Aindex - 1 as one contiguous run, so an Aindex of 4 unlocks 0 to
	/// 3. Later indices keep the 0 that new int[] starts with, and an Aindex of 0 or 1 leaves only
	/// index 0 unlocked.
	/// </summary>
	public void FillAccessoriesPrefArray()
	{
		accessoriesPrefArray[0] = 1;
		int accessNumber = PlayerPrefs.GetInt("Aindex");
		for (int i = 1; i < accessNumber; i++) { 
			accessoriesPrefArray[i] = 1;
		}
	}
	/// <summary>
	/// Steps to the next skin, stopping at 41, the last index of skinsPrefArray. An unlocked skin
	/// gets its "comida_" sprite and shows the "cara" group. A locked one gets its locked sprite,
	/// hides that group and clears fSkinAvailable, which makes CoGoToSolo refuse to load.
	/// </summary>
	public void RightArrowSkin()
	{
		if(sharedGameData.iS+1 <= 41)
		{
			sharedGameData.iS++;
			GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
			if(skinsPrefArray[sharedGameData.iS]==1)
			{
				GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSprites["comida_"+sharedGameData.iS.ToString()];
				GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 1f;
				sharedGameData.fSkinAvailable = true;
			}
			else
			{
				GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSpritesL["comidaLocked_"+sharedGameData.iS.ToString()];
				GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 0f;
				sharedGameData.fSkinAvailable = false;
			}
		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Applies the current skin and accessory indices when the scene opens, with the same unlock
	/// rules as the arrow handlers. An accessory index below 0 means none and disables the
	/// accessory image.
	/// </summary>
	public void SetUiSkinAccessory()
	{
		if(skinsPrefArray[sharedGameData.iS]==1)
		{
			GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSprites["comida_"+sharedGameData.iS.ToString()];
			GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 1f;
			sharedGameData.fSkinAvailable = true;
		}
		else
		{
			GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSpritesL["comidaLocked_"+sharedGameData.iS.ToString()];
			GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 0f;
			sharedGameData.fSkinAvailable = false;
		}

		if(sharedGameData.iA>=0)
		{
			if(accessoriesPrefArray[sharedGameData.iA]==1)
			{
				GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAc["a_"+sharedGameData.iA.ToString()];
				sharedGameData.fAcceAvailable = true;
			}
			else
			{
				GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL["aLocked_"+sharedGameData.iA.ToString()];
				sharedGameData.fAcceAvailable = false;
			}
		}
		else
		{
			GameObject.Find("playerAccesso").GetComponent<Image>().enabled = false;
		}
	}
	/// <summary>
	/// Mirror of RightArrowSkin, stopping at index 0.
	/// </summary>
	public void LeftArrowSkin()
	{
		if(sharedGameData.iS-1 >= 0)
		{
			sharedGameData.iS--;
			GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
			if(skinsPrefArray[sharedGameData.iS]==1)
			{
				GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSprites["comida_"+sharedGameData.iS.ToString()];
				GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 1f;
				sharedGameData.fSkinAvailable = true;
			}
			else
			{
				GameObject.Find("playerSkin").GetComponent<Image>().sprite = sharedGameData.dictSpritesL["comidaLocked_"+sharedGameData.iS.ToString()];
				GameObject.Find("cara").GetComponent<CanvasGroup>().alpha = 0f;
				sharedGameData.fSkinAvailable = false;
			}
		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
		}
		
	}
	/// <summary>
	/// Steps to the next accessory, up to index 28. The image is re-enabled because stepping right
	/// from -1 (none) finds it disabled. fAcceAvailable records whether the shown accessory is
	/// unlocked.
	/// </summary>
	public void RightArrowAccesso()
	{
		if(sharedGameData.iA+1 <= 28)
		{
			sharedGameData.iA++;
			GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
			GameObject.Find("playerAccesso").GetComponent<Image>().enabled=true;
			if(accessoriesPrefArray[sharedGameData.iA]==1)
			{
				GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAc["a_"+sharedGameData.iA.ToString()];
				sharedGameData.fAcceAvailable = true;
			}
			else
			{
				GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL["aLocked_"+sharedGameData.iA.ToString()];
				sharedGameData.fAcceAvailable = false;
			}
		}
		else
		{
			GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Steps left through the accessories. From 0 it moves to -1, meaning none, and hides the image
	/// instead of loading a sprite; at -1 it only plays the error sound.
	/// </summary>
	public void LeftArrowAccesso()
	{
			
			
			
			if(sharedGameData.iA - 1 >= 0)
			{
				sharedGameData.iA--;
				GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
				if(accessoriesPrefArray[sharedGameData.iA]==1)
				{
					GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAc["a_"+sharedGameData.iA.ToString()];
					sharedGameData.fAcceAvailable = true;
				}
				else
				{
					GameObject.Find("playerAccesso").GetComponent<Image>().sprite = sharedGameData.dictSpritesAcL["aLocked_"+sharedGameData.iA.ToString()];
					sharedGameData.fAcceAvailable = false;
				}
			}
			else
			{
				// This branch is reached only when iA is 0 or lower, and exactly 0 is the step
				// into the none state.
				if(sharedGameData.iA - 1 == -1)
				{
					sharedGameData.iA--;
					GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
					GameObject.Find("playerAccesso").GetComponent<Image>().enabled=false;
				}
				else
				{
					GameObject.Find("wrongSound").GetComponent<AudioSource>().Play();
				}
				
			}
			
			
	}
	
}
