/*
 * Holds text and size fields; its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMissionText : MonoBehaviour
{
	public string TextToDisplay;
	public int SizeForText;

    void Start()
    {
    }


    void Update()
    {
        
    }
}
