/*
 * Sets the text and font size of this object's GUIText once, when the scene starts. On an
 * objective page it shows the TextsForLevels entry for the level stored in PlayerPrefs. Otherwise
 * it shows the fixed TextToDisplay. In both cases the font size scales with the screen width.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionText : MonoBehaviour
{
	public string TextToDisplay;
	/// <summary>
	/// Screen width is divided by this value, using integer division, to give the font size; a
	/// 1920-pixel-wide screen and 40 give 48. Zero throws.
	/// </summary>
	public int SizeForText;
	public bool ObjectivePage;
	/// <summary>
	/// Indexed by the stored level number minus one, so level 1 uses element 0; it needs an entry
	/// for every level number that can be stored.
	/// </summary>
	public string[] TextsForLevels;

    void Start()
    {
		if (ObjectivePage)
		{
			// Language values 1 to 10 each set the same text; any other value leaves the existing
			// text in place, while the font size is still set below.
			if (PlayerPrefs.GetInt("SelectedLanguage") == 1)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 2)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 3)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 4)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 5)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 6)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 7)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 8)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 9)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			if (PlayerPrefs.GetInt("SelectedLanguage") == 10)
			{
				gameObject.GetComponent<GUIText>().text = TextsForLevels[PlayerPrefs.GetInt("SelectedLevel") - 1];
			}
			gameObject.GetComponent<GUIText>().fontSize = (Screen.width / SizeForText);
		}
		else
		{
			gameObject.GetComponent<GUIText>().fontSize = (Screen.width / SizeForText);
			gameObject.GetComponent<GUIText>().text = TextToDisplay;

		}



    }


    void Update()
    {
        
    }
}
