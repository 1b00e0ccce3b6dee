/*
 * Shows a timed loading screen while DriverScene loads in the background. Start sets music from
 * MusicOn and localizes the two labels from SelectedLanguage, then begins an async load held back
 * from activation. Two paths can release it: the ChangeSprites coroutine once its fill reaches 1,
 * or LoadLevel, invoked after 10 seconds, whichever comes first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	/// <summary>
	/// Static, and set to DriverScene in Start just before the load begins.
	/// </summary>
	public static string levelname;
	public AsyncOperation AsynObj;
	public Image loading;
	public Text per;
	public Image morph;
	float fill;
	public Sprite[] morphimg;

    public GameObject StoreHeaderForLang;
    public Text LoadingText;
    public Text PleaseWait;
    public AudioClip ButtonActionSound;
    public AudioSource Audio;
    public AudioClip BgAudio;

	// Use this for initialization
	void Start () {
        Audio = gameObject.GetComponent<AudioSource>();
        Audio.clip = BgAudio;
        if (PlayerPrefs.GetInt("MusicOn") == 0)
        {
            Debug.Log("Playing the sound");
            Audio.Play();
        }
        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {
            Debug.Log("Not Playing the sound");
            Audio.Stop();
        }
        // Codes 1 to 10 set both labels; 9 leaves LoadingText's font size as authored, and
        // unlisted codes such as 0 keep the scene's text.
        if (PlayerPrefs.GetInt("SelectedLanguage") == 1)
        {
            LoadingText.text = "Loading..";
            LoadingText.fontSize = 45;
            PleaseWait.text = "Please wait..";
            PleaseWait.fontSize = 45;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 2) //Arabic
        {
            LoadingText.text = "جار التحميل";
            LoadingText.fontSize = 45;
            PleaseWait.text = "أرجو الإنتظار";
            PleaseWait.fontSize = 45;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 3) // japanise
        {
            LoadingText.text = "読み込んでいます";
            LoadingText.fontSize = 45;
            PleaseWait.text = "お待ちください";
            PleaseWait.fontSize = 45;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 4) // French
        {
            LoadingText.text = "Chargement..";
            LoadingText.fontSize = 40;
            PleaseWait.text = "S'il vous plaît, attendez";
            PleaseWait.fontSize = 35;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 5) // Finish
        {
            LoadingText.text = "Ladataan";
            LoadingText.fontSize = 40;
            PleaseWait.text = "Odota";
            PleaseWait.fontSize = 45;


        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 6) // German
        {
            LoadingText.text = "Laden";
            LoadingText.fontSize = 35;
            PleaseWait.text = "Warten Sie mal";
            PleaseWait.fontSize = 35;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 7) // Italian
        {
            LoadingText.text = "Caricamento in corso";
            LoadingText.fontSize = 30;
            PleaseWait.text = "attendere prego";
            PleaseWait.fontSize = 35;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 8) // Norisk
        {
            LoadingText.text = "Laster";
            LoadingText.fontSize = 40;
            PleaseWait.text = "Vennligst vent";
            PleaseWait.fontSize = 35;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 9) // Swedish
        {
            LoadingText.text = "Läser in";
            PleaseWait.text = "Vänta";
            PleaseWait.fontSize = 35;
        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 10) //Dutch
        {
            LoadingText.text = "het laden";
            LoadingText.fontSize = 40;
            PleaseWait.text = "Even geduld aub";
            PleaseWait.fontSize = 35;
        }


        levelname = "DriverScene";
        AsynObj = Application.LoadLevelAsync (levelname);
		// Holding activation keeps this screen visible while the scene loads, until one of the two
		// paths below sets it true.
		AsynObj.allowSceneActivation = false;
		Invoke ("LoadLevel", 10);
		StartCoroutine ("ChangeSprites");

	}

	

	void LoadLevel()
	{
				AsynObj.allowSceneActivation = true; 
	}
	
	/// <summary>
	/// Every 0.025 seconds it shows sprite i, writes i/2 as a percent with integer division and
	/// sets fill to i*0.005. For i = 37 that is "18%" and a 0.185 fill. Fill reaches 1 near i =
	/// 200, about 5 seconds in, so only a morphimg of roughly 201 sprites or more activates early;
	/// a shorter array leaves activation to the 10 second call.
	/// </summary>
	IEnumerator ChangeSprites()
	{
		int i = 0;
		while (i<morphimg.Length) 
		{
			yield return new WaitForSeconds (0.025f);
			morph.GetComponent<Image> ().sprite = morphimg [i];
			per.text = (i / 2).ToString () + "%";
			fill = i * 0.005f;
			loading.GetComponent<Image>().fillAmount = fill;
			if (fill >= 1) 
			{
				AsynObj.allowSceneActivation = true; 
			}
			i++;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
