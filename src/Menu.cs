/*
 * Runs the main menu scene. Start fills in default PlayerPrefs, starts or stops background music
 * from the saved MusicOn flag, translates the settings labels by SelectedLanguage and shows the
 * saved control mode. UI buttons call MenuMethod and SettingsMethod with a string name, and most
 * of them play a click and then defer a scene load or panel swap by 0.5 s through Invoke. The
 * sound and music flags live in static fields and are saved twice: as "sound"/"music" strings that
 * Start parses, and as SoundOn/MusicOn ints where 0 means on. The gsignin/gsignout buttons mirror
 * Play Games sign-in, refreshed from GPGManager events that are subscribed in OnEnable and removed
 * in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class Menu : MonoBehaviour
{
	public GameObject menupanel;
	public GameObject settingspanel;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject musicon;
	public GameObject musicoff;
	/// <summary>
	/// CheckModes shows index 0 for ControltypeSelected 1 and index 1 for 2, so the array needs at
	/// least two entries once either value is saved.
	/// </summary>
	public GameObject[] modes;
	public AsyncOperation AsyncObj;
	public GameObject ForOtherLangSettings;
	public Text GameBy;
	public Text CopyRights;
	public Text Steering;
	public Text Sound;
	public Text Music;
	public Text SettingsText;
	public GameObject NoAdsForLang;
	public GameObject NoAdsForLang1;
	public Text NoAdsText;
	/// <summary>
	/// Static, so the values outlive this menu instance while the app runs; Start still overwrites
	/// both from PlayerPrefs each time the menu loads.
	/// </summary>
	public static bool sound = true;
	public static bool music = true;

	/// <summary>
	/// Each handler added here is removed in OnDisable, so the static GPGManager events do not keep
	/// calling a disabled or destroyed menu.
	/// </summary>
	private void OnEnable()
	{
		GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
		// Sign-out goes straight to CheckGoogleSignin, which re-queries the live sign-in state.
		GPGManager.userSignedOutEvent += CheckGoogleSignin;
	}

	private void HandleauthenticationFailedEvent (string obj)
	{
		Debug.Log ("Authentication failed :: " + obj);
	}

	private void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
		GPGManager.userSignedOutEvent -= CheckGoogleSignin;
	}

	void HandleauthenticationSucceededEvent (string obj)
	{
		CheckGoogleSignin ();
	}
	public GameObject gsignin;
	public GameObject gsignout;
	/// <summary>
	/// Exactly one of the two buttons ends up active, chosen from PlayGameServices.isSignedIn
	/// rather than from any saved flag.
	/// </summary>
	public void CheckGoogleSignin()
	{
		if (PlayGameServices.isSignedIn ()) {
			gsignin.gameObject.SetActive (false);
			gsignout.gameObject.SetActive (true);
		} else {
			gsignin.gameObject.SetActive (true);
			gsignout.gameObject.SetActive (false);
		}
	}
	public GameObject QuitObj;
	public int controlselected=1;
	// Use this for initialization
	void Start ()
	{
		// The quit dialog starts hidden; Escape in Update shows it and the "No" button hides it
		// again.
		QuitObj.gameObject.SetActive (false);
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.MENU_page, 1);
		}
    
		// The ad runs when test is 1, and setting it to 2 makes a later Start skip this branch
		// unless other code sets it back to 1.
		if (gameConfigs.test == 1) {
			ShowAd ();
			gameConfigs.test = 2;
		}
        
		CheckGoogleSignin ();
		if (PlusButtonsAPIExample.mee != null) {
			PlusButtonsAPIExample.mee.ShoweButtons ();
		}
		// MusicOn 0 plays BgAudio and 1 stops it; GetInt returns 0 for a missing key, so music
		// plays on first launch.
		Audio = gameObject.GetComponent<AudioSource> ();
		Audio.clip = BgAudio;
		if (PlayerPrefs.GetInt ("MusicOn") == 0) {
			Debug.Log ("Playing the sound");
			Audio.Play ();
		}

		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			Debug.Log ("Not Playing the sound");
			Audio.Stop ();
		}

		// Defaults are written only for missing keys, so saved progress and bus choice survive
		// each menu load.
		if (!PlayerPrefs.HasKey("IntroLevelIsDone"))
			PlayerPrefs.SetInt("IntroLevelIsDone", 0);
		if (!PlayerPrefs.HasKey("SelectedBusNo"))
			PlayerPrefs.SetInt("SelectedBusNo", 1);
		if (!PlayerPrefs.HasKey("UnlockedLevels"))
			PlayerPrefs.SetInt("UnlockedLevels", 1);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The menu opens with the settings panel closed; ShowSettingsPanel and HideSettingsPanel
		// swap it with menupanel.
		settingspanel.gameObject.SetActive (false);
		// On first run InitialPrefs reads as 0, so both flag strings get a parseable value before
		// bool.Parse reads them below; the key is then set to 1 so later runs keep the user's
		// choices.
		if (PlayerPrefs.GetInt ("InitialPrefs") <= 0) {
			PlayerPrefs.SetInt ("InitialPrefs", 1);
			PlayerPrefs.SetString ("music", "true");
			PlayerPrefs.SetString ("sound", "true");
		}

		// CheckSound and CheckMusic save these with bool.ToString, giving "True" or "False", which
		// bool.Parse reads back.
		sound = bool.Parse(PlayerPrefs.GetString ("sound"));

		music = bool.Parse(PlayerPrefs.GetString ("music"));


		// Language 1 hides ForOtherLangSettings and shows NoAdsForLang1; any other value,
		// including an unset key read as 0, shows the other pair. Languages 2 to 10 then replace
		// the label texts, and every other value keeps the texts set in the scene.
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 1) {
			ForOtherLangSettings.gameObject.SetActive (false);
			NoAdsForLang.gameObject.SetActive (false);
			NoAdsForLang1.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") != 1) {
			ForOtherLangSettings.gameObject.SetActive (true);
			NoAdsForLang.gameObject.SetActive (true);
			NoAdsForLang1.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 2) {
			SettingsText.text = "إعدادات";
			GameBy.text = "لعبة بواسطة";
			CopyRights.text = "حقوق التأليف والنشر 2016. كل الحقوق محفوظة";
			Steering.text = "وضع القيادة";
			Sound.text = "صوت";
			Music.text = "موسيقى";
			NoAdsText.text = "ازالة الاعلانات";
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 3) {
			SettingsText.text = "設定";
			GameBy.text = "によりゲーム";
			CopyRights.text = "著作権2016.Allの権利を保有します";
			Steering.text = "操縦モード";
			Sound.text = "音";
			Music.text = "音楽";
			NoAdsText.text = "広告を削除";

			// For language 3 the Sound and Music labels are moved to fixed local positions;
			// assigning a Vector2 sets z to 0.
			Sound.transform.localPosition = new Vector2 (-147, -233);
			Music.transform.localPosition = new Vector2 (75f, -233);
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 4) {
			SettingsText.text = "Paramètres";
			GameBy.text = "jeu Par";
			CopyRights.text = "droits d'auteur 2016.All reserves";
			Steering.text = "Mode directeur";
			Sound.text = "Sonner";
			Music.text = "La musique";
			NoAdsText.text = "Supprimez la pub";
			// Some languages also change font sizes, and nothing in this class resets them
			// afterwards.
			SettingsText.fontSize = 55;
			Steering.fontSize = 30;
			Music.fontSize = 25;
			Music.fontSize = 25;
			NoAdsText.fontSize = 15;
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 5) {
			SettingsText.text = "Asetukset";
			GameBy.text = "peli By";
			CopyRights.text = "Tekijänoikeudet 2016.All oikeudet pidätetään";
			Steering.text = "Ohjaus tila";
			Sound.text = "Ääni";
			Music.text = "musiikki";
			NoAdsText.text = "Poista mainokset";
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 6) {
			SettingsText.text = "Einstellungen";
			GameBy.text = "Spiel durch";
			CopyRights.text = "Urheberrechte 2016.All Rechte vorbehalten";
			Steering.text = "Lenkmodus";
			Sound.text = "Klingen";
			Music.text = "Musik";
			NoAdsText.text = "Anzeigen entfernen";
			SettingsText.fontSize = 50;
			NoAdsText.fontSize = 15;
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 7) {
			SettingsText.text = " impostazioni";
			GameBy.text = "Gioco Di";
			CopyRights.text = "diritti Copyrights 2016.All riservati";
			Steering.text = "Modalità di sterzo";
			Sound.text = "Suono";
			Music.text = "Musica";
			NoAdsText.text = "Rimuovere gli annunci";
			SettingsText.fontSize = 50;
			NoAdsText.fontSize = 11;
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 8) {
			SettingsText.text = "innstillinger";
			GameBy.text = "Spill Av";
			CopyRights.text = "Opphavsrett 2016.All rettigheter reservert";
			Steering.text = "Styre Mode";
			Sound.text = "Lyd";
			Music.text = "Musikk";
			NoAdsText.text = "Fjern annonser";
			SettingsText.fontSize = 50;
			NoAdsText.fontSize = 15;
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 9) {
			SettingsText.text = "inställningar";
			GameBy.text = "Game av";
			CopyRights.text = "Upphovsrätten 2016.All ensamrätt";
			Steering.text = "styr~~POS=TRUNC";
			Sound.text = "Ljud";
			Music.text = "Musik";
			NoAdsText.text = "Ta bort annonser";
			Steering.fontSize = 25;
			SettingsText.fontSize = 50;
			NoAdsText.fontSize = 15;
		}
		if (PlayerPrefs.GetInt ("SelectedLanguage") == 10) {
			SettingsText.text = "instellingen";
			GameBy.text = "Game van";
			CopyRights.text = "Copyrights 2016.All rechten voorbehouden";
			Steering.text = "stuurinrichting mode";
			Sound.text = "Geluid";
			Music.text = "Muziek";
			NoAdsText.text = "Verwijder advertenties";
			Steering.fontSize = 25;
			SettingsText.fontSize = 50;
			NoAdsText.fontSize = 13;
		}
		// Ensures CheckModes below finds a control type; 1 is the first mode.
		if (!PlayerPrefs.HasKey ("ControltypeSelected")) {
			PlayerPrefs.SetInt ("ControltypeSelected", 1);
		}
		CheckModes ();
	}

	/// <summary>
	/// Hides every mode object and then activates the one for the saved type. Example:
	/// ControltypeSelected 2 leaves only modes[1] active, and a value other than 1 or 2 leaves none
	/// active.
	/// </summary>
	void CheckModes ()
	{
		print (controlselected);
		for (int j = 0; j < modes.Length; j++) {
			modes [j].gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("ControltypeSelected") == 1) {
			Debug.Log ("LeftRight");
			modes [0].gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("ControltypeSelected") == 2) {
			Debug.Log ("Steering");
			modes [1].gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Writes the flag to MusicOn (0 when on) and to the "music" string, switches the icons, then
	/// reads MusicOn back to drive the AudioSource. Example: music false gives MusicOn 1, the off
	/// icon, and Audio.Stop.
	/// </summary>
	void CheckMusic()
	{
		if (music==true) {
			PlayerPrefs.SetInt ("MusicOn", 0);
			musicon.gameObject.SetActive (true);
			musicoff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("music", music.ToString ());

			print (music);
		}
		if (music==false) {
			PlayerPrefs.SetInt ("MusicOn", 1);
			musicon.gameObject.SetActive (false);
			musicoff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("music", music.ToString ());

			print (music);
		}
		if (PlayerPrefs.GetInt ("MusicOn") == 0) {
			Debug.Log ("Playing the sound");
			Audio.Play ();
		}

		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			Debug.Log ("Not Playing the sound");
			Audio.Stop ();
		}
	}
	/// <summary>
	/// Saves the sound flag as SoundOn (0 when true) and as the "sound" string. Button clicks play
	/// their click only when SoundOn is 0.
	/// </summary>
	void CheckSound()
	{
		if (sound==true) {
			PlayerPrefs.SetInt ("SoundOn", 0);
			soundon.gameObject.SetActive (true);
			soundoff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("sound", sound.ToString ());

			print (sound);
		}
		if (sound==false) {
			PlayerPrefs.SetInt ("SoundOn", 1);
			soundon.gameObject.SetActive (false);
			soundoff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("sound", sound.ToString ());

			print (sound);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape opens the quit dialog while the settings panel is closed. When the panel is
			// open, it closes the panel after the same 0.5 s delay used by the close button.
			if (!settingspanel.gameObject.activeInHierarchy) {
				QuitObj.gameObject.SetActive (true);

			} else {
				if (PlayerPrefs.GetInt ("SoundOn") == 0) {
					gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
				}
				Invoke ("HideSettingsPanel", 0.5f);
			}
		}
	}

	/// <summary>
	/// IntroLevelIsDone 0 loads the "Loading" scene and 1 loads "LevelSelection"; any other value
	/// loads nothing. With allowSceneActivation true the new scene replaces the menu as soon as it
	/// finishes loading.
	/// </summary>
	void NextPage()
	{	
		if(PlayerPrefs.GetInt("IntroLevelIsDone")==0)
		{
			AsyncObj = Application.LoadLevelAsync ("Loading");
			AsyncObj.allowSceneActivation = true;
		}
		if(PlayerPrefs.GetInt("IntroLevelIsDone")==1)
		{
			AsyncObj = Application.LoadLevelAsync ("LevelSelection");
			AsyncObj.allowSceneActivation = true;
		}
	}

	/// <summary>
	/// Synchronous scene load, run 0.5 s after the Store button through Invoke.
	/// </summary>
	void CallStore()
	{
		Application.LoadLevel ("Store");
	}
	/// <summary>
	/// Start takes Audio from this object's AudioSource and gives it BgAudio as its clip. Clicks
	/// use PlayOneShot with ButtonActionSound, which plays without replacing that clip.
	/// </summary>
	public AudioClip ButtonActionSound, BgAudio;
	public AudioSource Audio;
	/// <summary>
	/// name1 is checked against each button name in turn, and a name that matches none does
	/// nothing. A click sound plays only while SoundOn is 0.
	/// </summary>
	public void MenuMethod(string name1)
	{
		if (name1 == "Play")
        {
			if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			// The Plus buttons are hidden at once, before the delayed scene change.
			if (PlusButtonsAPIExample.mee) { PlusButtonsAPIExample.mee.HideButtons(); }
			Invoke("NextPage", 0.5f);
		}

		if (name1 == "LeaderBoard") {
			GSConfig.ShowLeaderBoard ();
			print ("LeaderBoard");
		}
		if (name1 == "Achievements") {
			GSConfig.ShowAchievements ();
			print ("Achievements");
		}
		if (name1 == "Yes") {
			Application.Quit ();
		}
		if (name1 == "No") {
			QuitObj.gameObject.SetActive (false);
		}
		if (name1 == "Store") {
			print ("store");
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			if (PlusButtonsAPIExample.mee) { PlusButtonsAPIExample.mee.HideButtons(); }
			Invoke ("CallStore", 0.5f);
		}
		if (name1 == "SettingsButton") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			Invoke ("ShowSettingsPanel", 0.5f);
		}
		if (name1 == "Gplus") {
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate();
			}
			print ("Gplus");
		}
		// Signs out and clears PGSSignedIn, then refreshes the buttons after 1 s; the sign-out
		// event may refresh them sooner.
		if (name1 == "Gout") {
			PlayGameServices.signOut ();
			PlayerPrefs.DeleteKey ("PGSSignedIn");
			Invoke ("CheckGoogleSignin", 1f);
			print ("Gplus");
		}
		// Needs gameConfigs.mee to be set. The values map to ShareToFacebook as appName to name,
		// photoURL to caption, text to description and direct to redirect.
		if (name1 == "FBShare") {
			string link = "http://games.example/share/fb/";
			string photoURL = gameConfigs.mee.gameName;
			string appName = gameConfigs.mee.gameName;
			string text = gameConfigs.mee.description;
			string direct = "https://www.facebook.com/";

			ShareToFacebook (link, appName, photoURL, text, direct);
			print ("fb");
		}
		if (name1 == "moregames") {
			Application.OpenURL ("market://search?q=pub:Sample Studio");
			print ("moregames");
		}
		// Starts a purchase of the first SKU in InAppPurchaseManager.allSkus.
		if (name1 == "remnoveads") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[0]);
			print ("remnoveads");
		}
	}
	public void CallSelectLAng()
	{
		Application.LoadLevel ("Selectlanguage");
	}
	/// <summary>
	/// Routes settings-panel buttons by name the same way MenuMethod does.
	/// </summary>
	public void SettingsMethod(string name1)
	{
		if (name1 == "SelectLanguage") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			Invoke ("CallSelectLAng", 0.5f);
		}
		// The click plays based on SoundOn before the flag flips. Example: sound true with SoundOn
		// 0 plays the click, then CheckSound saves false and SoundOn 1, so turning sound off
		// clicks and turning it on does not.
		if (name1 == "soundbutton") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			sound = !sound;
			CheckSound ();
		}
		if (name1 == "musicbutton") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			music = !music;
			CheckMusic ();
		}
		if (name1 == "close") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			Invoke ("HideSettingsPanel", 0.5f);
		}
		// Left saves control type 1 and Right saves 2; CheckModes refreshes the shown mode at
		// once.
		if (name1 == "Left") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			PlayerPrefs.SetInt ("ControltypeSelected", 1);
			CheckModes ();
		}
		if (name1 == "Right") {
			if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonActionSound);
			}
			PlayerPrefs.SetInt ("ControltypeSelected", 2);
			CheckModes ();
		}
	}
	/// <summary>
	/// Always toggled together with menupanel, so only one of the two panels is active.
	/// </summary>
	void ShowSettingsPanel()
	{
		settingspanel.gameObject.SetActive (true);
		menupanel.gameObject.SetActive (false);
	}
	void HideSettingsPanel()
	{
		settingspanel.gameObject.SetActive (false);
		menupanel.gameObject.SetActive (true);
	}
	/// <summary>
	/// Runs the LEVELCOMPLETE_page actions with 2, and hides the Plus buttons, only when
	/// gameConfigs.mee exists.
	/// </summary>
	void ShowAd()
	{		
		if (gameConfigs.mee) 
		{
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, 2);
			PlusButtonsAPIExample.mee.HideButtons ();
		}
	}
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
	{
		Application.OpenURL(FACEBOOK_URL + 
			"?app_id=" + FACEBOOK_APP_ID +
			"&link=" + WWW.EscapeURL(linkParameter) +
			"&name=" + WWW.EscapeURL(nameParameter) +
			"&caption=" + WWW.EscapeURL(captionParameter) +
			"&description=" + WWW.EscapeURL(descriptionParameter) +
			"&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}
}
