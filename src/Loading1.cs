/*
 * Runs the first loading screen: it writes default settings into PlayerPrefs, localizes the labels
 * and animates a sprite sequence, but starts no scene load. Some keys are forced on every run and
 * others are seeded only when missing, so later screens such as level selection can read them
 * without checks. Its LoadLevel is empty, so the 10 second Invoke changes nothing and the
 * coroutine only swaps the morph image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading1 : MonoBehaviour {
	public static string levelname;
	public AsyncOperation AsynObj;
	public Image loading;
	public Text per;
	public Image morph;
	float fill;
	/// <summary>
	/// Frames shown in order by ChangeSprites, one every 0.025 seconds.
	/// </summary>
	public Sprite[] morphimg;         // FirstTimeloadingForIntroLevel

    public GameObject StoreHeaderForLang;
    public Text LoadingText;
    public Text PleaseWait;
    public AudioClip ButtonActionSound;
    public AudioSource Audio;
    public AudioClip BgAudio;

    // Use this for initialization
    void Start()
    {
        // These three are written on every start, so music and sound return to on (0) and control
        // type resets to 1 each time this screen runs.
        PlayerPrefs.SetInt("MusicOn", 0);
        PlayerPrefs.SetInt("SoundOn", 0);
        PlayerPrefs.SetInt("ControltypeSelected", 1);
        // The keys below are set only when absent, keeping values saved by earlier sessions.
        if (!PlayerPrefs.HasKey("IntroLevelIsDone"))
        {
            PlayerPrefs.SetInt("IntroLevelIsDone", 0);
        }
        if (!PlayerPrefs.HasKey("SelectedBusNo"))
        {
            PlayerPrefs.SetInt("SelectedBusNo", 1);
        }
        if (!PlayerPrefs.HasKey("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
        }
        if (!PlayerPrefs.HasKey("SelectedLanguage"))
        {
            // Language 0 matches none of the branches below, so the labels keep their scene text
            // until another code is stored.
            PlayerPrefs.SetInt("SelectedLanguage", 0);
        }

        // Bus1Color alone gates all eight: if it exists, Bus2Color to Bus8Color are not seeded
        // here even when missing.
        if (!PlayerPrefs.HasKey("Bus1Color"))
        {
            PlayerPrefs.SetInt("Bus1Color", 1);
            PlayerPrefs.SetInt("Bus2Color", 1);
            PlayerPrefs.SetInt("Bus3Color", 1);
            PlayerPrefs.SetInt("Bus4Color", 1);
            PlayerPrefs.SetInt("Bus5Color", 1);
            PlayerPrefs.SetInt("Bus6Color", 1);
            PlayerPrefs.SetInt("Bus7Color", 1);
            PlayerPrefs.SetInt("Bus8Color", 1);

        }

        Audio = gameObject.GetComponent<AudioSource>();
        Audio.clip = BgAudio;
        // Both branches only log; neither calls Play nor Stop on Audio.
        if (PlayerPrefs.GetInt("MusicOn") == 0)
        {
            Debug.Log("Playing the sound");
        }
        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {
            Debug.Log("Not Playing the sound");
        }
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
            // LoadingText keeps its authored font size for Swedish; only PleaseWait is resized.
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
        Invoke("LoadLevel", 10);
        StartCoroutine("ChangeSprites");

    }

    void LoadLevel()
    {
    }

    /// <summary>
    /// Walks morphimg once and stays on the last sprite; unlike the other loaders it writes no
    /// percent or fill. With 40 sprites it finishes after about one second.
    /// </summary>
    IEnumerator ChangeSprites()
    {
        int i = 0;
        while (i < morphimg.Length)
        {
            yield return new WaitForSeconds(0.025f);
            morph.GetComponent<Image>().sprite = morphimg[i];
            i++;
        }
    }

    // Update is called once per frame
    void Update()
    {


    }
}
