/*
 * Drives the level-select screen from values kept in PlayerPrefs. Start plays or stops background
 * music from MusicOn, localizes the header from SelectedLanguage, seeds UnlockedLevels and
 * SelectedLevel, then marks each button past the unlocked count with the lock sprite and may open
 * the UpgOBj panel. OpenLevel later reads that same lock sprite to decide whether a button may
 * start a level, so CheckLocks must have run first. While UpgOBj is active it blocks level starts,
 * and Escape closes it before Escape can leave to Menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public string lvname;
	/// <summary>
	/// Set from UnlockedLevels in Start; being static, it is readable without a reference to this
	/// component.
	/// </summary>
	public static int level=1;
	public Sprite lockimg;
	public Image[] levels;
    public AsyncOperation AsyncObj;
    public GameObject StoreHeaderForLang;
    public Text StoreText;
    public GameObject UpgOBj;
    public AudioClip ButtonActionSound;
    public AudioSource Audio;
    public AudioClip BgAudio;

	// Use this for initialization
	void Start () {
        Audio = gameObject.GetComponent<AudioSource>();
        Audio.clip = BgAudio;
        // MusicOn 0 plays and 1 stops; any other value does neither.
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

        UpgOBj.gameObject.SetActive(false);
        // Language 1 hides the header object; every other value, including an unset key read as 0,
        // shows it.
        if (PlayerPrefs.GetInt("SelectedLanguage") == 1)
        {
            StoreHeaderForLang.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SelectedLanguage")!= 1)
        {
            StoreHeaderForLang.gameObject.SetActive(true);
        }

        // Codes 2 to 10 replace the header text and font size; 9 changes only the text, and 0, 1
        // or any unlisted code keeps the text as authored in the scene.
        if (PlayerPrefs.GetInt("SelectedLanguage") == 2) //Arabic
        {
            StoreText.text = "اختار مستوى";
            StoreText.fontSize = 50;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 3) // japanise
        {
            StoreText.text = "選択レベル";
            StoreText.fontSize = 55;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 4) // French
        {
            StoreText.text = "Choisir le niveau";
            StoreText.fontSize = 40;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 5) // Finish
        {
            StoreText.text = "Valitse taso";
            StoreText.fontSize = 40;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 6) // German
        {
            StoreText.text = "Stufe auswählen";
            StoreText.fontSize = 35;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 7) // Italian
        {
            StoreText.text = "Selezionare Livello";
            StoreText.fontSize = 30;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 8) // Norisk
        {
            StoreText.text = "Velg nivå";
            StoreText.fontSize = 40;

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 9) // Swedish
        {
            StoreText.text = "Välj Nivå";

        }

        if (PlayerPrefs.GetInt("SelectedLanguage") == 10) //Dutch
        {
            StoreText.text = "kiezen  Niveau";
            StoreText.fontSize = 40;

        }
		if (!PlayerPrefs.HasKey ("SelectedLevel"))
        {
            PlayerPrefs.SetInt ("SelectedLevel", 1);
		}
		
		if (!PlayerPrefs.HasKey ("UnlockedLevels"))
		{
			PlayerPrefs.SetInt ("UnlockedLevels", 1);
		}
		
		level = PlayerPrefs.GetInt ("UnlockedLevels");
		// SelectedLevel is overwritten with UnlockedLevels on every visit, so the highest unlocked
		// level is preselected whatever was chosen before.
		PlayerPrefs.SetInt ("SelectedLevel", PlayerPrefs.GetInt ("UnlockedLevels"));
        Debug.Log(PlayerPrefs.GetInt("SelectedLevel"));
		CheckLocks ();
		// The panel opens only for an even count above 3, e.g. 4, 6 or 8 unlocked levels; 2, 3 and
		// 5 leave it closed.
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 3 && PlayerPrefs.GetInt ("UnlockedLevels") % 2 == 0) {
			Debug.Log("aaaaaaaaaa");
			UpgOBj.gameObject.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Treats UnlockedLevels as the count of open levels, so indices from that count to the end get
	/// lockimg. With 3 unlocked and 10 buttons, indices 3 to 9 (levels 4 to 10) are locked; lower
	/// buttons keep whatever sprite they already have.
	/// </summary>
	void CheckLocks()
	{
		for (int i = PlayerPrefs.GetInt("UnlockedLevels"); i < levels.Length; i++) {
			levels[i].GetComponent<Image>().sprite = lockimg;
		}
	}
	
	/// <summary>
	/// Matches the pressed button against levels and stores its 1-based number, so index 2 saves
	/// SelectedLevel 3 before BusSelection loads. A button showing lockimg, or any press while
	/// UpgOBj is open, does nothing.
	/// </summary>
	public void OpenLevel(GameObject levelButton)
	{
		
		for (int i = 0; i < levels.Length; i++)
		{
			if (levelButton == levels[i].gameObject )
			{
				if (levels[i].GetComponent<Image>().sprite != lockimg)
                {
                    if (UpgOBj.gameObject.activeInHierarchy == false)
                    {
                        print(i + 1);
                        PlayerPrefs.SetInt("SelectedLevel", i + 1);

                        Application.LoadLevel("BusSelection");
                    }
				}
			}
		}
	}

    /// <summary>
    /// Dispatches on the button name passed from the UI; a name matching none of the four cases is
    /// ignored.
    /// </summary>
    public void LevelFunctions(string name1)
    {
        if (name1 == "Home")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            Debug.Log("Home");
            // The short delay lets the click sound start before the scene changes.
            Invoke("HomePage", 0.1f);
        }

        if (name1 == "UnlockLevels")
        {
            // Passes the seventh entry of InAppPurchaseManager.allSkus to
            // GoogleIAB.purchaseProduct; this method does nothing further with the purchase.
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
            print("Inapp purchase");
        }

        if (name1 == "UPClose")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            print("Close");
            // Same reason as Home, with a longer delay before the panel hides.
            Invoke("UPcloseAction", 0.5f);
        }
        if (name1 == "Upgrade")
        {
            Application.LoadLevel("BusSelection");
        }

    }
    void UPcloseAction()
    {
        UpgOBj.gameObject.SetActive(false);
    }

    void HomePage()
    {
        AsyncObj = Application.LoadLevelAsync("Menu");
        AsyncObj.allowSceneActivation = true;
    }
    void NextPage()
    {
        print("got to next page");
        AsyncObj = Application.LoadLevelAsync("BusSelection");
        AsyncObj.allowSceneActivation = true;
    }
	
	void Update () {
		
		// Escape closes the panel first, so a second press is needed to go back to Menu.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
            if (UpgOBj.activeInHierarchy == true)
            {
                UpgOBj.gameObject.SetActive(false);
            }
            else
            {
			Application.LoadLevel("Menu");
            }
		}
	}
}
