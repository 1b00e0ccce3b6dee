/*
 * Shows the opening loading screen while SelectLanguage loads in the background with activation
 * held. Start sets music from MusicOn and localizes the two labels, then picks a levelname and
 * starts the load and the ChangeSprites coroutine. Because LoadLevel is empty, the 10 second
 * Invoke releases nothing, and the scene switches only when the coroutine's fill reaches 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingNew : MonoBehaviour {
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
        // Codes 1 to 10 set both labels; 9 keeps LoadingText's font size as authored, and code 0
        // or any unlisted value keeps the scene's text.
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


        // Both branches assign Test, so an IntroLevelIsDone of 0 or more gives the same name and a
        // negative value leaves levelname as it was; the load below uses its own fixed scene name.
        if (PlayerPrefs.GetInt("IntroLevelIsDone") == 0)
        {
            levelname = "Test";
        }
        if (PlayerPrefs.GetInt("IntroLevelIsDone") > 0)
        {
            levelname = "Test";
        }
        AsynObj = Application.LoadLevelAsync ("SelectLanguage");
		// Set false so the scene waits behind the loading bar instead of replacing it as soon as
		// loading ends.
		AsynObj.allowSceneActivation = false;
		Invoke ("LoadLevel", 10);
		StartCoroutine ("ChangeSprites");

	}

	

	void LoadLevel()
	{
	}
	
	/// <summary>
	/// Every 0.025 seconds it shows sprite i, writes i/2 percent with integer division and sets
	/// fill to i*0.005, so i = 100 shows "50%" and half fill. Fill reaches 1 near i = 200, about 5
	/// seconds in, the only point where this class activates the scene; morphimg therefore needs
	/// roughly 201 sprites or more for SelectLanguage to appear.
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
