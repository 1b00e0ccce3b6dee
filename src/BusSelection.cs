/*
 * Runs the bus-selection screen, where the player pages through eight buses, buys locked buses and
 * paid colours with saved coins, and starts a level with an owned bus. Coins, bus ownership
 * ("BusN"), colour ownership ("BusNColorK") and the chosen colour ("BusNColor") all live in
 * PlayerPrefs, and the static bus field (1 to 8) says which bus is shown. Start sets audio and
 * labels, runs Init, applies colour 1, then restores the saved bus through CheckBusNo and
 * OpenPatch. UI buttons call BusFunctions, which applies colours at once or reaches Left, Right,
 * NextPage and Store through Invoke by name. Update redraws coins, price tags and arrow buttons
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelection : MonoBehaviour {
	
	/// <summary>
	/// One colour-swatch panel per bus, indexed by bus-1; OpenPatch shows only the current bus's
	/// panel.
	/// </summary>
	public GameObject[] colorpatch;

	/// <summary>
	/// Five colours per bus, where entry k-1 is colour k; only buses 1, 3 and 4 read these, through
	/// busmaterial.
	/// </summary>
	public Color32[] Bus1Colors,Bus2Colors,Bus3Colors,Bus4Colors,Bus5Colors,Bus6Colors,
																Bus7Colors,Bus8Colors;
	
	
	/// <summary>
	/// Buses 2, 6, 7 and 8 change colour by swapping the main texture of their renderer's first
	/// material, using five textures indexed by colour number minus one.
	/// </summary>
	public Texture[] Bus2MatColors;
	public GameObject Bus2Obj; 
	
	public Texture[] Bus5MatColors;
	/// <summary>
	/// Bus 5 has two materials, so each colour sets a texture from Bus5MatColors on material 0 and
	/// one from this array on material 1, always at the same index.
	/// </summary>
	public Texture[] Bus5MatColors1;
	public GameObject Bus5Obj;
	
	public Texture[] Bus6MatColors;
	public GameObject Bus6Obj;
	
	public Texture[] Bus7MatColors;
	public GameObject Bus7Obj;
	
	public Texture[] Bus8MatColors;
	public GameObject Bus8Obj;
	
	/// <summary>
	/// Current bus number, 1 to 8. Being static, it keeps its value across scene loads for as long
	/// as the app runs, so Start begins with whatever the last selection screen left.
	/// </summary>
	public static int bus=1;
	public Image unlockallbuses,buyimg;
	public Text pricetext;
	public GameObject[] buses;
	/// <summary>
	/// Bus purchase prices, indexed by bus-1; CheckBusNo shows the entry and Buy charges it.
	/// </summary>
	public int[] busprices;
	/// <summary>
	/// Materials whose colour is set for buses 1, 3 and 4 at indexes 0, 2 and 3; no shown code uses
	/// index 1.
	/// </summary>
	public Material[] busmaterial;
	public Text totcoinstext;
	/// <summary>
	/// Cached copy of the saved TotalCoins, used by CheckBusNo's text and Buy's arithmetic.
	/// </summary>
	public int tcoins;
	public GUITexture lockimg;
	
	float DivideX;
	float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	/// <summary>
	/// Reference resolution that the GUITexture pixel insets were laid out for; SetUIResolution
	/// scales every inset by the real screen size divided by these.
	/// </summary>
	public float ScreenWidth;
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	/// <summary>
	/// Suffix "Color1" to "Color5" appended to "BusN" to form the colour's PlayerPrefs key, e.g.
	/// "Bus3Color2".
	/// </summary>
	public string colorpressed;
	public AsyncOperation AsyncObj;
	
	public GameObject  Customize;
	public Text CutomizeText;
	public Text SelectBusText;

	public GameObject LeftBtn;
	public GameObject RightBtn;

	public AudioClip ButtonActionSound;
	public AudioSource Audio;
	public AudioClip BgAudio;


	/// <summary>
	/// Price-tag objects for colours 2 to 5 of each bus, so colour k uses entry k-2; Update hides a
	/// tag once that colour is owned.
	/// </summary>
	public GameObject[] Bus1ColorPrices;
	public GameObject[] Bus2ColorPrices;
	public GameObject[] Bus3ColorPrices;
	public GameObject[] Bus4ColorPrices;
	public GameObject[] Bus5ColorPrices;
	public GameObject[] Bus6ColorPrices;
	public GameObject[] Bus7ColorPrices;
	public GameObject[] Bus8ColorPrices;

	/// <summary>
	/// The order matters: Init must run before the coin read and CheckColorsLocks, since it creates
	/// the default keys, marks colour 1 owned and sets colorpressed.
	/// </summary>
	void Start () {
		
		Audio = gameObject.GetComponent<AudioSource>();
		Audio.clip = BgAudio;

		// PlayerPrefs.GetInt returns 0 for a missing key, so music plays by default; any value
		// other than 0 or 1 neither plays nor stops it.
		if(PlayerPrefs.GetInt("MusicOn")==0)
		{
			Debug.Log("Playing the sound");
			Audio.Play();
		}

		if(PlayerPrefs.GetInt("MusicOn")==1)
		{
			
			Debug.Log("Not Playing the sound");
			Audio.Stop();
		}	



		// Value 1 hides the Customize panel and leaves the labels as set in the scene; any other
		// value, including a missing key (0), shows it.
		if(PlayerPrefs.GetInt("SelectedLanguage") == 1)
		{
			Customize.gameObject.SetActive(false);
			
		
		}

	

		if(PlayerPrefs.GetInt("SelectedLanguage") != 1)
		{
			
			Customize.gameObject.SetActive(true);
		}

		// Each value from 2 to 10 swaps in its own translated labels and font sizes; values
		// outside that range keep the scene's text.
		if(PlayerPrefs.GetInt("SelectedLanguage") == 2)
		{
			CutomizeText.text = "تخصيص حافلات";
			CutomizeText.fontSize = 35;

			SelectBusText.text = "ختر حافلة";
			SelectBusText.fontSize = 55;


		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 3)
		{
			CutomizeText.text = "カスタマイズバス";
			CutomizeText.fontSize = 35;

			SelectBusText.text = "選択バス";
			SelectBusText.fontSize = 55;
		}
	
		if(PlayerPrefs.GetInt("SelectedLanguage") == 4)
		{
		CutomizeText.text = "Personnaliser Bus";
		CutomizeText.fontSize = 30;

		SelectBusText.text = "Sélectionnez Bus";
		SelectBusText.fontSize = 35;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 5)
		{
			CutomizeText.text = "Muokkaa Bus";
			CutomizeText.fontSize = 35;

			SelectBusText.text = "Valitse Bus";
			SelectBusText.fontSize = 50;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 6)
		{
			CutomizeText.text = "Anpassen Bus";
			CutomizeText.fontSize = 35;
			
			SelectBusText.text = "Wählen Sie Bus";
			SelectBusText.fontSize = 50;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 7)
		{
			CutomizeText.text = "Personalizza Bus";
			CutomizeText.fontSize = 30;

			SelectBusText.text = "Selezionare Bus";
			SelectBusText.fontSize = 40;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 8)
		{
			CutomizeText.text = "Tilpass Bus";
			CutomizeText.fontSize = 40;
			
			SelectBusText.text = "Velg Bus";
			SelectBusText.fontSize = 50;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 9)
		{
			CutomizeText.text = "skräddarsy Bus";
			CutomizeText.fontSize = 35;
			
			SelectBusText.text = "Välj Bus";
			SelectBusText.fontSize = 45;
		}
		if(PlayerPrefs.GetInt("SelectedLanguage") == 10)
		{
			CutomizeText.text = "aanpassen Bus";
			CutomizeText.fontSize = 40;
			
			SelectBusText.text = "Selecteer Bus";
			SelectBusText.fontSize = 35;
		}




		Init();
		tcoins = PlayerPrefs.GetInt("TotalCoins");
		// Runs with colorpressed "Color1" and the static bus still holding its previous value,
		// before the saved selection is read below. Since Init marks colour 1 owned, this never
		// charges; it repaints that bus in colour 1 and stores 1 as its chosen colour.
		CheckColorsLocks();
		// bus must end up between 1 and 8, because every bus-indexed array is read at bus-1. A
		// missing key means bus 1, the one that starts owned.
		bus = PlayerPrefs.GetInt("SelectedBusNo", 1);
		CheckBusNo();

		OpenPatch();
	}
	
	/// <summary>
	/// Creates first-run defaults without overwriting saved values, except the colour-1 ownership
	/// flags, which are rewritten every time.
	/// </summary>
	void Init()
	{
		if(!PlayerPrefs.HasKey("TotalCoins"))
		{
			PlayerPrefs.SetInt("TotalCoins",0);
		}
		if(!PlayerPrefs.HasKey("Bus1"))
		{
			PlayerPrefs.SetInt("Bus1",1);
		}
		// Only the Bus1Color key is tested, yet all eight chosen-colour keys are set to 1 together
		// on first run.
		if(!PlayerPrefs.HasKey("Bus1Color"))
		{
			
			PlayerPrefs.SetInt("Bus1Color",1);
			PlayerPrefs.SetInt("Bus2Color",1);
			PlayerPrefs.SetInt("Bus3Color",1);
			PlayerPrefs.SetInt("Bus4Color",1);
			PlayerPrefs.SetInt("Bus5Color",1);
			PlayerPrefs.SetInt("Bus6Color",1);
			PlayerPrefs.SetInt("Bus7Color",1);
			PlayerPrefs.SetInt("Bus8Color",1);

			
		}
		// Colour 1 is each bus's own finish and has no price tag, so every bus owns it.
		for(int i = 1;i<=8;i++)
		{
			PlayerPrefs.SetInt("Bus"+i.ToString()+"Color1",1);
		}

		// Collects every GUITexture under this object, including one on this object itself, and
		// rescales them once for the current screen.
		allTextures =transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		colorpressed = "Color1";
	}
	
	/// <summary>
	/// Acts on the colour named by colorpressed for the current bus, buying it first if needed and
	/// then applying it. A key at 0 or below counts as locked; it costs a flat 400 coins, charged
	/// at once with no confirmation. Example: bus 3, "Color2", 500 coins and "Bus3Color2" at 0
	/// leave 100 coins, set the key to 1, set busmaterial[2].color to Bus3Colors[1] and store
	/// 3Color as 2. With under 400 coins the Store scene is requested and, the key still being 0,
	/// nothing is applied.
	/// </summary>
	void CheckColorsLocks()
	{
		string busnoString = "Bus"+bus.ToString();
		string playerprefsnamestring = colorpressed;
		string combinedString = busnoString+playerprefsnamestring;
		
		print(combinedString+PlayerPrefs.GetInt(combinedString));
		Debug.Log(PlayerPrefs.GetInt("Bus1ColorsUnlocked"));
		print(PlayerPrefs.GetInt("Bus1Color2"));
		
		if(PlayerPrefs.GetInt(combinedString) <= 0)
		{
			print("you need to purchase");
			if(PlayerPrefs.GetInt("TotalCoins")>=400)
			{
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-400);
				PlayerPrefs.SetInt(combinedString,1);
		
			}
			else if(PlayerPrefs.GetInt("TotalCoins")<400)
			{
				// LoadLevel does not return early, so the rest of this method still runs; the key
				// is still 0, so the apply block below is skipped.
				Application.LoadLevel("Store");
			}
		}
		// Only the exact value 1 applies a colour; a key at 2 or higher is neither bought nor
		// applied.
		if(PlayerPrefs.GetInt(combinedString) == 1)
		{
			// Buses 1, 3 and 4 tint a material's colour, with the Color32 entries converted to
			// Color on assignment; the other buses swap textures instead.
			if(bus ==1 )
			{
				if(playerprefsnamestring =="Color1")
				{
					busmaterial[bus-1].color = Bus1Colors[0];
					PlayerPrefs.SetInt("Bus1Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					busmaterial[bus-1].color = Bus1Colors[1];
					Debug.Log("aaaaaaaaa");
					PlayerPrefs.SetInt("Bus1Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					busmaterial[bus-1].color = Bus1Colors[2];
					PlayerPrefs.SetInt("Bus1Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					busmaterial[bus-1].color = Bus1Colors[3];
					PlayerPrefs.SetInt("Bus1Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					busmaterial[bus-1].color = Bus1Colors[4];
					PlayerPrefs.SetInt("Bus1Color",5);
				}
				
				
			}
			if(bus == 2)
			{
				if(playerprefsnamestring =="Color1")
				{
					// Renderer.materials returns this renderer's own material instances, so the
					// texture change affects only this bus object.
					Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0]; 
					PlayerPrefs.SetInt("Bus2Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[1]; 
					PlayerPrefs.SetInt("Bus2Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[2];
					PlayerPrefs.SetInt("Bus2Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[3]; 
					PlayerPrefs.SetInt("Bus2Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[4]; 
					PlayerPrefs.SetInt("Bus2Color",5);
				}
			}
			if(bus ==3 )
			{
				if(playerprefsnamestring =="Color1")
				{
					busmaterial[bus-1].color = Bus3Colors[0];
					PlayerPrefs.SetInt("Bus3Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					busmaterial[bus-1].color = Bus3Colors[1];
					PlayerPrefs.SetInt("Bus3Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					busmaterial[bus-1].color = Bus3Colors[2];
					PlayerPrefs.SetInt("Bus3Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					busmaterial[bus-1].color = Bus3Colors[3];
					PlayerPrefs.SetInt("Bus3Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					busmaterial[bus-1].color = Bus3Colors[4];
					PlayerPrefs.SetInt("Bus3Color",5);
				}
				
			}
			if(bus ==4 )
			{
				if(playerprefsnamestring =="Color1")
				{
					busmaterial[bus-1].color = Bus4Colors[0];
					PlayerPrefs.SetInt("Bus4Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					busmaterial[bus-1].color = Bus4Colors[1];
					PlayerPrefs.SetInt("Bus4Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					busmaterial[bus-1].color = Bus4Colors[2];
					PlayerPrefs.SetInt("Bus4Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					busmaterial[bus-1].color = Bus4Colors[3];
					PlayerPrefs.SetInt("Bus4Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					busmaterial[bus-1].color = Bus4Colors[4];
					PlayerPrefs.SetInt("Bus4Color",5);
				}
				
			}
			// Bus 5 is the only bus with two materials, and both get the same colour index.
			if(bus ==5 )
			{
				if(playerprefsnamestring =="Color1")
				{
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0]; 
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0]; 
					
					PlayerPrefs.SetInt("Bus5Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[1]; 
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[1]; 
					PlayerPrefs.SetInt("Bus5Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[2]; 
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[2]; 
					PlayerPrefs.SetInt("Bus5Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[3]; 
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[3]; 
					PlayerPrefs.SetInt("Bus5Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[4]; 
					Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[4]; 
					PlayerPrefs.SetInt("Bus5Color",5);
				}
				
			}
			if(bus ==6 )
			{
				if(playerprefsnamestring =="Color1")
				{
					Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0]; 
					PlayerPrefs.SetInt("Bus6Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[1]; 
					PlayerPrefs.SetInt("Bus6Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[2]; 
					PlayerPrefs.SetInt("Bus6Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[3]; 
					PlayerPrefs.SetInt("Bus6Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[4]; 
					PlayerPrefs.SetInt("Bus6Color",5);
				}
				
			}



			if(bus ==7 )
			{
				if(playerprefsnamestring =="Color1")
				{
					Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0]; 
					PlayerPrefs.SetInt("Bus7Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[1]; 
					PlayerPrefs.SetInt("Bus7Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[2]; 
					PlayerPrefs.SetInt("Bus7Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[3]; 
					PlayerPrefs.SetInt("Bus7Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[4]; 
					PlayerPrefs.SetInt("Bus7Color",5);
				}
				
			}
			if(bus ==8 )
			{
				if(playerprefsnamestring =="Color1")
				{
					Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0]; 
					PlayerPrefs.SetInt("Bus8Color",1);
				}
				if(playerprefsnamestring =="Color2")
				{
					Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[1]; 
					PlayerPrefs.SetInt("Bus8Color",2);
				}
				if(playerprefsnamestring =="Color3")
				{
					Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[2]; 
					PlayerPrefs.SetInt("Bus8Color",3);
				}
				if(playerprefsnamestring =="Color4")
				{
					Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[3]; 
					PlayerPrefs.SetInt("Bus8Color",4);
				}
				if(playerprefsnamestring =="Color5")
				{
					Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[4]; 
					PlayerPrefs.SetInt("Bus8Color",5);
				}
				
			}

			print("change the bus color");
		}
	}
	
	/// <summary>
	/// Each inset value becomes value × Screen size / reference size. Example: with ScreenWidth 800
	/// and x 100, DivideX is 8, so on a 1600-wide screen x becomes 200.
	/// </summary>
	void SetUIResolution()
	{
		foreach (GUITexture texture in allTextures) 
		{
			// A zero inset component makes this ratio infinite in float maths, and the division
			// below then gives 0, so a zero position or size stays zero.
			DivideX = ScreenWidth/texture.pixelInset.x;
			DivideY = ScreenHeight/texture.pixelInset.y;
			DivideWidth = ScreenWidth/texture.pixelInset.width;
			DivideHeight = ScreenHeight/texture.pixelInset.height;
			
			texture.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);	
		}
	}
	
	/// <summary>
	/// Shows only the current bus model, refreshes the lock and buy images, then sets the price
	/// label from the lock state. CheckLocks must run first, because the lock image's active state
	/// chooses between price and "Available".
	/// </summary>
	void CheckBusNo()
	{
		for(int i = 0;i<buses.Length;i++)
		{
			buses[i].gameObject.SetActive(false);
		}
		// bus-1 must be a valid index into buses, busprices and (in OpenPatch) colorpatch.
		buses[bus-1].gameObject.SetActive(true);
		
		CheckLocks();
		
		// activeInHierarchy also depends on the lock image's parents; when neither branch of
		// CheckLocks fires, the image keeps its previous state.
		if(lockimg.gameObject.activeInHierarchy)
		{
			Debug.Log("aaaa");
			pricetext.text = busprices[bus-1].ToString();
		}
		else if(!lockimg.gameObject.activeInHierarchy)
		{
			Debug.Log("bbbb");
			pricetext.text = "Available";
		}
		
		totcoinstext.text = tcoins.ToString();
	}

	/// <summary>
	/// Button dispatcher keyed by the string each UI button passes. A SoundOn value of 0, the
	/// default for a missing key, plays the click clip.
	/// </summary>
	public void BusFunctions(string name1)
	{
		if(name1=="Play")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			// Invoke finds the method by name at run time, so renaming NextPage, Left, Right or
			// Store breaks these buttons without a compile error.
			Invoke("NextPage",0.5f);
		}
		if(name1=="Left")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			Invoke("Left",0.5f);
		}
		if(name1=="Right")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			Invoke("Right",0.5f);
		}
		if(name1=="Store")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			Invoke("Store",0.25f);
		}
		// Requests an in-app purchase of the eighth product id in InAppPurchaseManager.allSkus;
		// nothing here unlocks buses, so any result is handled elsewhere.
		if(name1=="UnlockAllBuses")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[7]);
			
			print("unlockallbuses");
		}
		// The five colour buttons set the key suffix and then call CheckColorsLocks, so pressing a
		// locked colour spends 400 coins immediately whenever the player has them.
		if(name1 == "One")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			colorpressed = "Color1";
			CheckColorsLocks();
		}
		if(name1 == "Two")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			colorpressed = "Color2";
			CheckColorsLocks();
		}
		if(name1 == "Three")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			colorpressed = "Color3";
			CheckColorsLocks();
		}
		if(name1 == "Four")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			colorpressed = "Color4";
			CheckColorsLocks();
		}
		if(name1 == "Five")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			colorpressed = "Color5";
			CheckColorsLocks();
		}

		

	}
	/// <summary>
	/// Buys the current bus at busprices[bus-1]. Example: price 1000 and 1500 coins save 500 coins,
	/// set "BusN" to 1, hide the lock and buy images and update the coin text; with only 900 coins
	/// it opens the Store scene after 0.25 s.
	/// </summary>
	public void  Buy()
	{
		string busnoString = "Bus"+bus.ToString();
		// Colours bought on this screen have spent coins since Start read them.
		tcoins = PlayerPrefs.GetInt("TotalCoins");
		
		if( busprices[bus-1] > tcoins)
		{
			Invoke("Store",0.25f);
		}
		
		// Exactly one of these two tests holds, because tcoins is not changed between them unless
		// this branch runs.
		if( busprices[bus-1] <= tcoins)
		{
			tcoins -= busprices[bus-1];
			PlayerPrefs.SetInt("TotalCoins",tcoins);
			PlayerPrefs.SetInt(busnoString,1);
			lockimg.gameObject.SetActive(false);
			totcoinstext.text = tcoins.ToString();
			
			CheckLocks();
		}
	}
	/// <summary>
	/// Reached only through Invoke from BusFunctions. It stops at bus 1, then resets every bus's
	/// look to colour 1. This is only visual: the saved chosen colours and colorpressed are left
	/// unchanged.
	/// </summary>
	void Left()
	{
		if(bus>1)
		{
			bus--;
			CheckBusNo();
			OpenPatch();
			busmaterial[0].color = Bus1Colors[0];
			Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0]; 
			
			busmaterial[2].color =Bus3Colors[0];
			busmaterial[3].color =Bus4Colors[0];
			
			Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0]; 
			Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0]; 

			Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0]; 
 			Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0]; 
 			Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0]; 

		}
	}
	/// <summary>
	/// Mirror of Left with the upper bound 8, which must equal the number of entries in buses,
	/// colorpatch and busprices.
	/// </summary>
	void Right()
	{
		if(bus<8)
		{
			bus++;
			CheckBusNo();
			OpenPatch();

			busmaterial[0].color = Bus1Colors[0];
			Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0]; 
			
			busmaterial[2].color =Bus3Colors[0];
			busmaterial[3].color =Bus4Colors[0];
			
			Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0]; 
			Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0]; 
		
			Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0]; 
			Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0]; 
			Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0]; 
		}
	}
	/// <summary>
	/// Runs every frame, so coin changes from colour purchases show up without any explicit
	/// refresh.
	/// </summary>
	void Update()
	{

		totcoinstext.text = PlayerPrefs.GetInt("TotalCoins").ToString();

	// Price tags are only hidden here and never shown again, so a tag stays hidden for the whole
	// time this screen is open.
	if(PlayerPrefs.GetInt("Bus1Color2")==1)
		{
			Bus1ColorPrices[0].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus1Color3")==1)
		{
			Bus1ColorPrices[1].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus1Color4")==1)
		{
			Bus1ColorPrices[2].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus1Color5")==1)
		{
			Bus1ColorPrices[3].gameObject.SetActive(false);
		}	




		if(PlayerPrefs.GetInt("Bus2Color2")==1)
		{
			Bus2ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus2Color3")==1)
		{
			Bus2ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus2Color4")==1)
		{
			Bus2ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus2Color5")==1)
		{
			Bus2ColorPrices[3].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus3Color2")==1)
		{
			Bus3ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus3Color3")==1)
		{
			Bus3ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus3Color4")==1)
		{
			Bus3ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus3Color5")==1)
		{
			Bus3ColorPrices[3].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus4Color2")==1)
		{
			Bus4ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus4Color3")==1)
		{
			Bus4ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus4Color4")==1)
		{
			Bus4ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus4Color5")==1)
		{
			Bus4ColorPrices[3].gameObject.SetActive(false);
		}	


		if(PlayerPrefs.GetInt("Bus5Color2")==1)
		{
			Bus5ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus5Color3")==1)
		{
			Bus5ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus5Color4")==1)
		{
			Bus5ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus5Color5")==1)
		{
			Bus5ColorPrices[3].gameObject.SetActive(false);
		}	


		if(PlayerPrefs.GetInt("Bus6Color2")==1)
		{
			Bus6ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus6Color3")==1)
		{
			Bus6ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus6Color4")==1)
		{
			Bus6ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus6Color5")==1)
		{
			Bus6ColorPrices[3].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus7Color2")==1)
		{
			Bus7ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus7Color3")==1)
		{
			Bus7ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus7Color4")==1)
		{
			Bus7ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus7Color5")==1)
		{
			Bus7ColorPrices[3].gameObject.SetActive(false);
		}	

		if(PlayerPrefs.GetInt("Bus8Color2")==1)
		{
			Bus8ColorPrices[0].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus8Color3")==1)
		{
			Bus8ColorPrices[1].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus8Color4")==1)
		{
			Bus8ColorPrices[2].gameObject.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("Bus8Color5")==1)
		{
			Bus8ColorPrices[3].gameObject.SetActive(false);
		}	




		// Escape also matches the Android back button in Unity, returning to the level list.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("LevelSelection");
		}
		// The arrow buttons are hidden at the ends of the range 1 to 8 that Left and Right
		// enforce.
		if(bus <= 1)
		{
			LeftBtn.gameObject.SetActive(false);

		}
	    if(bus > 1)
		{
			LeftBtn.gameObject.SetActive(true);
		}
		if(bus >=8)
		{

			RightBtn.gameObject.SetActive(false);
		}
		if(bus <8)
		{
			
			RightBtn.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Starts the game only for an owned bus, judged by the lock image being inactive. It saves the
	/// bus number that Start reads next time and loads the Loading scene asynchronously;
	/// allowSceneActivation set to true lets the scene switch as soon as it is ready.
	/// </summary>
	private void NextPage()
	{
		if(!lockimg.gameObject.activeInHierarchy)
		{
			PlayerPrefs.SetInt("SelectedBusNo",bus);
			AsyncObj =  Application.LoadLevelAsync("Loading");
			AsyncObj.allowSceneActivation = true;
					print("play");
		}
	}
	/// <summary>
	/// Synchronous scene change; Buy and the Store button reach it through Invoke after 0.25 s.
	/// </summary>
	private void Store()
	{
		print("Store");
		Application.LoadLevel("Store");
	}
	/// <summary>
	/// A missing "BusN" key reads as 0 and so shows the bus as locked; Init sets only "Bus1", so
	/// the other buses start locked.
	/// </summary>
	void CheckLocks()
	{
		string busnoString = "Bus"+bus.ToString();
		
		if(PlayerPrefs.GetInt(busnoString) <= 0)
		{
			lockimg.gameObject.SetActive(true);
			buyimg.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt(busnoString) == 1)
		{
			lockimg.gameObject.SetActive(false);
			buyimg.gameObject.SetActive(false);
			
		}
	}

	 /// <summary>
	 /// colorpatch needs at least as many entries as there are buses, because the current one is
	 /// picked by bus-1 after all are hidden.
	 /// </summary>
	 void OpenPatch()
	{
		for(int i=0;i<colorpatch.Length;i++)
		{
			colorpatch[i].gameObject.SetActive(false);
		}
		colorpatch[bus-1].gameObject.SetActive(true);
	}



}
