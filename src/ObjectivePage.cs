/*
 * At start, activates the LangObj entry for the stored language, counting from one.
 */
using UnityEngine;

public class ObjectivePage : MonoBehaviour
{
	public GameObject[] LangObj;

    void Start()
    {
		LangObj[PlayerPrefs.GetInt("SelectedLanguage")-1].gameObject.SetActive(true);
    }


    void Update()
    {
        
    }
}
