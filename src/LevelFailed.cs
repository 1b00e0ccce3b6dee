/*
 * Shows the level-failed screen. Awake starts a delayed ad call, applies the music preference, and
 * shows either the time panel or the crash panel according to LevelFailCond. Within that panel it
 * activates one of two message variants for the selected language, picked at random, and localizes
 * the header. Start then animates the Home, More Games and Retry buttons in turn. FailedFunctions
 * receives button presses, plays a click sound and, after a short delay, loads either the menu or
 * the level recorded in SelectedLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour
{
	public Image home,moregames,retry;
	public Text maintext,failedtext;
	/// <summary>
	/// The fields from here to the Dut objects are assigned in the scene. Each message object is
	/// chosen by the language code and by the random variant number.
	/// </summary>
	public int failedtype;
	public GameObject StoreHeaderForLang;
	public Text StoreText;

	public GameObject ForTime , ForCrash;
	public GameObject Eng1Type1,Eng2Type1,Arb1Type1,Arb2Type1,Jpn1Type1,Jpn2Type1,Frnch1Type1,Frnch2Type1,Fin1Type1,Fin2Type1,Ger1Type1,Ger2Type1,Ita1Type1,Ita2Type1,Nor1Type1,Nor2Type1,Swe1Type1,Swe2Type1,Dut1Type1,Dut2Type1;
	public GameObject Eng1Type2,Eng2Type2,Arb1Type2,Arb2Type2,Jpn1Type2,Jpn2Type2,Frnch1Type2,Frnch2Type2,Fin1Type2,Fin2Type2,Ger1Type2,Ger2Type2,Ita1Type2,Ita2Type2,Nor1Type2,Nor2Type2,Swe1Type2,Swe2Type2,Dut1Type2,Dut2Type2;
	public int RandomNum;
	public AudioClip ButtonActionSound;
	public AudioClip ButtonActionSound1;
	public AudioSource Audio;

	public AudioClip BgAudio;

	/// <summary>
	/// Runs 0.2 s after Awake through Invoke. Each singleton is used only when it exists.
	/// </summary>
	void ShowAd(){
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
		}
		if (PlusButtonsAPIExample.mee) {
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}

	/// <summary>
	/// Awake is used instead of Start, so the panels and messages are already set before the Start
	/// coroutine begins animating the buttons.
	/// </summary>
	void Awake(){

		Invoke ("ShowAd",0.2f);

		Audio = gameObject.GetComponent<AudioSource>();
		Audio.clip = BgAudio;

		// A MusicOn value of 0 plays the looping background clip and 1 stops it. Other values
		// leave the source as configured in the scene.
		if(PlayerPrefs.GetInt("MusicOn") == 0){
			Debug.Log("Playing the sound");
			Audio.Play ();
		}

		if(PlayerPrefs.GetInt("MusicOn") == 1){
			Debug.Log("Not Playing the sound");
			Audio.Stop ();
		}

		// The integer overload of Random.Range excludes its upper bound, so RandomNum is 0 or 1.
		// This selects between the two message variants, the objects numbered 1 and 2.
		RandomNum = Random.Range(0,2);

		// A LevelFailCond of 1 selects the time panel and 2 selects the crash panel. Any other
		// value activates neither panel and no message.
		if(PlayerPrefs.GetInt("LevelFailCond") == 1)
		{
			Debug.Log("Time");

			ForTime.gameObject.SetActive(true);
			ForCrash.gameObject.SetActive(false);

			// Language codes 1 to 10 each activate exactly one message object. Any other code
			// leaves all messages hidden.
			if(RandomNum == 0)
				{
				if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
				{
					Eng1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
				{
					Arb1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
				{
					Jpn1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
				{
					Frnch1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
				{
					Fin1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
				{
					Ger1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
				{
					Ita1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
				{
					Nor1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
				{
					Swe1Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
				{
					Dut1Type1.gameObject.SetActive(true);
				}
				}

			if(RandomNum == 1)
				{
				if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
				{
					Eng2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
				{
					Arb2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
				{
					Jpn2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
				{
					Frnch2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
				{
					Fin2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
				{
					Ger2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
				{
					Ita2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
				{
					Nor2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
				{
					Swe2Type1.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
				{
					Dut2Type1.gameObject.SetActive(true);
				}
				}
		}

		// This mirrors the branch for condition 1 but uses the Type2 objects that sit under the
		// crash panel.
		if(PlayerPrefs.GetInt("LevelFailCond") == 2)
		{
			Debug.Log("Crash");

			ForTime.gameObject.SetActive(false);
			ForCrash.gameObject.SetActive(true);

			if(RandomNum == 0)
				{
				if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
				{
					Eng1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
				{
					Arb1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
				{
					Jpn1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
				{
					Frnch1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
				{
					Fin1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
				{
					Ger1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
				{
					Ita1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
				{
					Nor1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
				{
					Swe1Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
				{
					Dut1Type2.gameObject.SetActive(true);
				}
				}

			if(RandomNum == 1)
				{
				if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
				{
					Eng2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
				{
					Arb2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
				{
					Jpn2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
				{
					Frnch2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
				{
					Fin2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
				{
					Ger2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
				{
					Ita2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
				{
					Nor2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
				{
					Swe2Type2.gameObject.SetActive(true);
				}

				if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
				{
					Dut2Type2.gameObject.SetActive(true);
				}
				}
		}

		// As on the level-complete screen, code 1 hides the localized header and every other code
		// shows it. Only codes 2 to 10 replace its text.
		if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
			{
			StoreHeaderForLang.gameObject.SetActive (false);
			}

			if(PlayerPrefs.GetInt("SelectedLanguage") != 1)
				{
				StoreHeaderForLang.gameObject.SetActive (true);
				}

				// Each language sets its own font size so that the translated header fits. For
				// example, codes 5, 6 and 10 use 30.
				if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
					{
					StoreText.text = "مستوى فشل";
					StoreText.fontSize = 45;
					}

					if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
						{
						StoreText.text = "レベル失敗";
						StoreText.fontSize = 45;
						}

						if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
							{
							StoreText.text = "Niveau Fail";
							StoreText.fontSize = 40;
							}

							if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
								{
								StoreText.text = "Taso  epäonnistua";
								StoreText.fontSize = 30;
								}

								if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
									{
									StoreText.text = "Stufe Ausfallen";
									StoreText.fontSize = 30;
									}

									if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
										{
										StoreText.text = "livello Fail";
										StoreText.fontSize = 35;
										}

										if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
											{
											StoreText.text = "nivå Fail";
											StoreText.fontSize = 40;
											}

											if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
												{
												StoreText.text = "nivå Underkänd";
												StoreText.fontSize = 40;
												}

												if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
													{
													StoreText.text = "Niveau  mislukken";
													StoreText.fontSize = 30;
													}
	}


	/// <summary>
	/// Starts after Awake as a coroutine. Home grows to full scale over 0.3 s, and More Games
	/// follows after a 0.3 s delay. Retry stays hidden for 0.6 s, then shrinks into place from five
	/// times its size.
	/// </summary>
	IEnumerator Start ()
		{
		retry.gameObject.SetActive(false);
		iTween.ScaleTo(home.gameObject, iTween.Hash("x", 1, "y",1,"time",0.3f));
		iTween.ScaleTo(moregames.gameObject, iTween.Hash("x", 1, "y",1 , "delay",0.3f,"time",0.3f));
		
		yield return new WaitForSeconds(0.6f);
		retry.gameObject.SetActive(true);
		iTween.ScaleFrom(retry.gameObject, iTween.Hash("x", 5, "y",5 , "time",0.3f));
		yield return new WaitForSeconds(0.15f);

		}
		
	/// <summary>
	/// The Escape key, which is the Android back button, goes to level selection rather than
	/// retrying or returning home.
	/// </summary>
	void Update ()
		{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel("LevelSelection");
			}
		}

	/// <summary>
	/// Button names are matched exactly, and "moregames" is lowercase. Home and Retry play the
	/// click sound when SoundOn is 0, then wait 0.5 s before changing scene so the sound can start
	/// playing.
	/// </summary>
	public void FailedFunctions(string name1)
		{
		if(name1 == "Home")
			{
			if(PlayerPrefs.GetInt("SoundOn") == 0)
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
				}

			print("Home");
			Invoke("HomePage",0.5f);
			}
			
		if(name1 == "Retry")
			{
			if(PlayerPrefs.GetInt("SoundOn") == 0)
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
				}

			Invoke("RetryPage",0.5f);
			}
			
		if(name1 == "moregames")
			{
				Application.OpenURL("market://search?q=pub:daldaLor Entertainment");
			}
		}
		
	/// <summary>
	/// Reached only through the delayed Invoke from FailedFunctions.
	/// </summary>
	void HomePage()
		{
		print("Home");
		Application.LoadLevel("Menu");
		}

	/// <summary>
	/// Rebuilds the scene name from the stored level number. For example, a SelectedLevel of 3
	/// loads "Level3", so a scene with that exact name must exist.
	/// </summary>
	void RetryPage()
		{
		print("Retry");
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("SelectedLevel"));
		}
	}
