/*
 * Shows the results screen after a level is won. Start plays background music if the music
 * preference allows, pays coins, unlocks the next level when the highest unlocked level was just
 * beaten, and fills in the level, bonus and total values. It also localizes the labels and submits
 * the coin total to a leaderboard, then hides the stars and buttons so that the PlayAnim coroutine
 * can reveal them one by one. All progress is shared with other scenes through PlayerPrefs keys.
 * The ad call and the achievement check are delayed by 0.75 s and 1 s, and LevelCompFun handles
 * the Next and Home buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
	public Image star1,star2,star3,home,moregames,next;
	public GameObject StoreHeaderForLang;
	public Text StoreText, ScoreText, LevelScoret, TotalScore, TotalCoins;
	public Text BonusScoreAch,LevelScoreAch,TotalScoreAch,TotalScoreAch1;

	public AudioClip ButtonActionSound;
	public AudioClip ButtonActionSound1;
	public AudioSource Audio;

	public AudioClip BgAudio;
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight= 800f;

	/// <summary>
	/// Runs through Invoke from Start, so the ad request and the hiding of the extra buttons happen
	/// 0.75 s after the screen opens. Either singleton is skipped when it is not present.
	/// </summary>
	void ShowAd(){
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
		}
		if (PlusButtonsAPIExample.mee) {
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}

	void Start()
		{
		Invoke ("ShowAd",0.75f);

		Audio = gameObject.GetComponent<AudioSource>();
		Audio.clip = BgAudio;

		// A MusicOn value of 0 means music is enabled and 1 means disabled. Any other value leaves
		// the source in its scene default state.
		if(PlayerPrefs.GetInt("MusicOn") == 0){
			Debug.Log("Playing the sound");
			Audio.Play ();
		}

		if(PlayerPrefs.GetInt("MusicOn") == 1){
			Debug.Log("Not Playing the sound");
			Audio.Stop ();
		}

		// The reward is larger only when the level just played equals the highest unlocked one.
		// Replaying an earlier level takes the else branch.
		if(PlayerPrefs.GetInt("SelectedLevel") == PlayerPrefs.GetInt("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels")+1);
			LevelScoreAch.text = "3000";
			// UnlockedLevels has already been incremented here, so the bonus uses the new value.
			// For example, with SelectedLevel 4 and UnlockedLevels 4, the counter becomes 5, coins
			// rise by 3000 + 500 = 3500, and the bonus label shows 500.
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + (3000 + PlayerPrefs.GetInt("UnlockedLevels") * 100));
			BonusScoreAch.text = (PlayerPrefs.GetInt("UnlockedLevels") * 100).ToString();
		}

		else{
			LevelScoreAch.text = "1500";
			// The 1600 added here matches the labels shown, a level score of 1500 plus a bonus of
			// 100.
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 1600);
			BonusScoreAch.text = "100";
		}

		TotalScoreAch.text = PlayerPrefs.GetInt("TotalCoins").ToString();
		TotalScoreAch1.text = PlayerPrefs.GetInt("TotalCoins").ToString();

		// Keeps CountForPuzzle within 1 to 4 while this screen is shown. A missing key starts at
		// 1, and a value raised to 5 by LevelCompFun wraps back to 1 on the next visit.
		if(!PlayerPrefs.HasKey("CountForPuzzle"))
		{
			PlayerPrefs.SetInt("CountForPuzzle",1);
		}
		if(PlayerPrefs.GetInt("CountForPuzzle") >= 5)
		{
			PlayerPrefs.SetInt("CountForPuzzle",1);
		}

			// Language 1 hides the localized header. Every other value shows it, including 0 and
			// unknown codes, which keep the labels' scene text because none of the blocks below
			// matches them.
			if (PlayerPrefs.GetInt("SelectedLanguage") == 1) {
			StoreHeaderForLang.gameObject.SetActive (false);
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") != 1) {
			StoreHeaderForLang.gameObject.SetActive (true);
			}

			// Each language block from 2 to 10 replaces all five labels and sets a font size per
			// label, so that longer strings fit.
			if (PlayerPrefs.GetInt("SelectedLanguage") == 2) {
				StoreText.text = "اكتمال المستوى";
				StoreText.fontSize = 40;
				ScoreText.text = "مكافأة النتيجة";
				ScoreText.fontSize = 35;
				LevelScoret.text = "نتيجة المستوى";
				LevelScoret.fontSize = 35;
				TotalScore.text = "مجموع النقاط";
				TotalScore.fontSize = 35;
				TotalCoins.text = "مجموع عملات";
				TotalCoins.fontSize = 35;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 3) {
				StoreText.text = "レベル完了";
				StoreText.fontSize = 40;
				ScoreText.text = "スコアボーナス";
				ScoreText.fontSize = 35;
				LevelScoret.text = "レベルスコア";
				LevelScoret.fontSize = 35;
				TotalScore.text = "合計  スコア";
				TotalScore.fontSize = 35;
				TotalCoins.text = "総コイン";
				TotalCoins.fontSize = 35;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 4) {
				StoreText.text = "Terminée Niveau";
				StoreText.fontSize = 35;
				ScoreText.text = "But Prime";
				ScoreText.fontSize = 35;
				LevelScoret.text = "Niveau Score";
				LevelScoret.fontSize = 35;
				TotalScore.text = "Score total";
				TotalScore.fontSize = 35;
				TotalCoins.text = "Nombre de pièces";
				TotalCoins.fontSize = 30;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 5) {
				StoreText.text = "Taso Valmiit";
				StoreText.fontSize = 40;
				ScoreText.text = "Pisteet  Bonus";
				ScoreText.fontSize = 35;
				LevelScoret.text = "Taso Pisteet";
				LevelScoret.fontSize = 35;
				TotalScore.text = "Kokonaispisteet";
				TotalScore.fontSize = 30;
				TotalCoins.text = "Yhteensä Kolikot";
				TotalCoins.fontSize = 30;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 6) {
				StoreText.text = "Level abgeschlossen";
				StoreText.fontSize = 25;
				ScoreText.text = "Ergebnis Bonus";
				ScoreText.fontSize = 30;
				LevelScoret.text = "Stufe Score";
				LevelScoret.fontSize = 30;
				TotalScore.text = "Gesamtpunktzahl";
				TotalScore.fontSize = 30;
				TotalCoins.text = "insgesamt Münzen";
				TotalCoins.fontSize = 30;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 7) {
				StoreText.text = "Livello completato";
				StoreText.fontSize = 30;
				ScoreText.text = "Bonus Score";
				ScoreText.fontSize = 30;
				LevelScoret.text = "livello Punteggio";
				LevelScoret.fontSize = 30;
				TotalScore.text = "Punteggio totale";
				TotalScore.fontSize = 30;
				TotalCoins.text = "Monete totali";
				TotalCoins.fontSize = 30;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 8) {
				StoreText.text = "nivå Fullført";
				StoreText.fontSize = 35;
				ScoreText.text = "Score Bonus";
				ScoreText.fontSize = 35;
				LevelScoret.text = "nivå Score";
				LevelScoret.fontSize = 35;
				TotalScore.text = "Total poengsum";
				TotalScore.fontSize = 35;
				TotalCoins.text = "Totalt Mynter";
				TotalCoins.fontSize = 35;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 9) {
				StoreText.text = "nivå Completed";
				StoreText.fontSize = 35;
				ScoreText.text = "Betyg Bonus";
				ScoreText.fontSize = 35;
				LevelScoret.text = "nivå Score";
				LevelScoret.fontSize = 35;
				TotalScore.text = "Totalpoäng";
				TotalScore.fontSize = 35;
				TotalCoins.text = "Totalt mynt";
				TotalCoins.fontSize = 35;
			}

			if (PlayerPrefs.GetInt("SelectedLanguage") == 10) {
				StoreText.text = "Niveau voltooid";
				StoreText.fontSize = 35;
				ScoreText.text = "score Bonus";
				ScoreText.fontSize = 35;
				LevelScoret.text = "Niveau score";
				LevelScoret.fontSize = 35;
				TotalScore.text = "Totale score";
				TotalScore.fontSize = 35;
				TotalCoins.text = "Totaal Munten";
				TotalCoins.fontSize = 35;
			}

			// The score is submitted after this screen's coins were added, so the leaderboard
			// receives the updated total.
			Prime31.PlayGameServices.submitScore (GSConfig.LeaderBoardID, PlayerPrefs.GetInt ("TotalCoins"), string.Empty);

			// These objects start hidden so that PlayAnim can activate and scale them in sequence.
			// Activating them here would show them before their animation.
			star1.gameObject.SetActive(false);
			star2.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			next.gameObject.SetActive(false);
			home.gameObject.SetActive(false);
			moregames.gameObject.SetActive(false);
			StartCoroutine("PlayAnim");

			Invoke("CheckAch",1f);
	
		}

	void CheckAch(){
		GSConfig.checkAchievments ();
	}


	/// <summary>
	/// Called from UI buttons with a string argument. Only "Next" and "Home" are handled, with an
	/// exact, case-sensitive match.
	/// </summary>
	public void LevelCompFun (string name)
		{
		if(name == "Next")
			{
			// The first Next press after the intro level sets IntroLevelIsDone and goes to level
			// selection, without touching CountForPuzzle.
			if(PlayerPrefs.GetInt("IntroLevelIsDone") == 0)
				{
				PlayerPrefs.SetInt("IntroLevelIsDone", 1);
				Application.LoadLevel("LevelSelection");
				}

			else
				{
				Debug.Log("aaaaaaa");

				// Each of the counter values 1 to 4 loads level selection and logs a different
				// message.
				if(PlayerPrefs.GetInt("CountForPuzzle") == 1)
				{
					Debug.Log("First");
					Application.LoadLevel("LevelSelection");
				}
				if(PlayerPrefs.GetInt("CountForPuzzle") == 2)
				{
					Debug.Log("Second");
					Application.LoadLevel("LevelSelection");
				}
				if(PlayerPrefs.GetInt("CountForPuzzle") == 3)
				{
					Debug.Log("Third");
					Application.LoadLevel("LevelSelection");
				}
				if(PlayerPrefs.GetInt("CountForPuzzle") == 4)
				{
					Debug.Log("Fourth");
					Application.LoadLevel("LevelSelection");
				}
				// The increment follows the load calls in the same branch, so each Next press
				// after the intro raises the counter. For example, 4 becomes 5, which Start then
				// wraps back to 1.
				PlayerPrefs.SetInt("CountForPuzzle",PlayerPrefs.GetInt("CountForPuzzle")+1);
				}
			}

		if(name == "Home")
			{
			Application.LoadLevel("Menu");
			}
		}
		
	/// <summary>
	/// Reveals the three stars and the three buttons in three steps 0.2 s apart. Each star scales
	/// down from five times its size and each button grows from zero over 0.3 s. A one-shot sound
	/// plays at each step when SoundOn is 0.
	/// </summary>
	IEnumerator PlayAnim ()
		{
		yield return new WaitForSeconds(0.2f);
		star1.gameObject.SetActive(true);

			if(PlayerPrefs.GetInt("SoundOn") == 0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);		
			}

		home.gameObject.SetActive(true);
		iTween.ScaleFrom(home.gameObject, iTween.Hash("x", 0, "y", 0, "time",0.3f));
		iTween.ScaleFrom(star1.gameObject, iTween.Hash("x", 5, "y", 5, "time",0.3f));

		yield return new WaitForSeconds(0.2f);
		star2.gameObject.SetActive(true);

			if(PlayerPrefs.GetInt("SoundOn") == 0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);		
			}

		moregames.gameObject.SetActive(true);
		iTween.ScaleFrom(moregames.gameObject, iTween.Hash("x", 0, "y", 0, "time",0.3f));
		iTween.ScaleFrom(star2.gameObject, iTween.Hash("x", 5, "y", 5, "time",0.3f));

		yield return new WaitForSeconds(0.2f);
		star3.gameObject.SetActive(true);

			if(PlayerPrefs.GetInt("SoundOn") == 0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);		
			}

		next.gameObject.SetActive(true);
		iTween.ScaleFrom(star3.gameObject, iTween.Hash("x", 5, "y", 5, "time",0.3f));
		iTween.ScaleFrom(next.gameObject, iTween.Hash("x", 0, "y", 0, "time",0.3f));
		}
	/// <summary>
	/// The Escape key, which is the Android back button, always returns to level selection from
	/// this screen.
	/// </summary>
	void Update ()
		{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel("LevelSelection");
			}
		}

	/// <summary>
	/// Sizes a GUITexture relative to a 1280 by 800 reference layout. For example, a width of 640
	/// on a 1920-pixel-wide screen gives 1920 × 0.5 = 960 pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		guitextureName.pixelInset = new Rect(0f,0f,Screen.width*(textureWidth/buildTexPageWidth),
			Screen.height*(textureHeight/buildTexPageHeight));
	}

	/// <summary>
	/// Opens the platform store search for the publisher's other games.
	/// </summary>
	public void MoreGames ()
		{
		Application.OpenURL("market://search?q=pub:daldaLor Entertainment");
		}
	}
