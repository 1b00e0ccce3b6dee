/*
 * One-door version of the bus-stop trigger. On player entry it sends MoveTowardsBus once, swaps
 * BusDoor11 for BusDoor1 and starts BusDoor1's Animator, hides the stop and button objects, and
 * switches RCCCamManager with cameraChangeCount 3. ColliderOBj is deactivated at 4 s and this
 * object is destroyed at 5 s. It does no name lookups, so every object field must be assigned in
 * the Inspector.
 */
using UnityEngine;


public class PickupTrigger1 : MonoBehaviour
{
	private GameObject gamemanager;
	private GameObject carCamera;
	public GameObject BusStopobj;
	public GameObject ColliderOBj;
	public GameObject ButtonsObj,ButtonsObj1,ButtonsObj2;

	/// <summary>
	/// On entry BusDoor1 is shown and animated and BusDoor11 is hidden.
	/// </summary>
	public GameObject BusDoor1,BusDoor11;

	public bool TempBool;
	bool onetimecheck;


	void Start ()
	{
		

		gamemanager = GameObject.Find ("GameManager");
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
		TempBool = false;
	}


	void Update ()
	{	

		if (TempBool) {
			Debug.Log ("TempBool");
		}

	}

	void MakeBusOpen()
	{
		Debug.Log ("OpenTheDoor");
	}

	void OnTriggerEnter (Collider other)
	{
		// Any collider under a root tagged Player counts, and the door, UI and camera steps repeat
		// for each one that enters.
		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {

			if(!onetimecheck)
			{
				// MoveTowardsBus is sent once. The destroy only takes effect after the invokes
				// below, so the door and camera changes and DestroyCollider still run.
				onetimecheck=true;
				transform.parent.gameObject.SendMessage ("MoveTowardsBus");
				Destroy(gameObject, 5f);
			}


			BusDoor1.gameObject.SetActive(true);
			BusDoor11.gameObject.SetActive(false);
			BusDoor1.gameObject.GetComponent<Animator>().enabled=true;

			print ("stop all controls and move Children and change camera");
			TempBool = true;
			Invoke ("DestroyCollider", 4f);
			Invoke ("MakeBusOpen", 1f);

			BusStopobj.gameObject.SetActive (false);
			ButtonsObj.gameObject.SetActive (false);
			ButtonsObj1.gameObject.SetActive (false);
			ButtonsObj2.gameObject.SetActive (false);


			// Uses 3 here, where PickupTrigger uses 4.
			carCamera.GetComponent<RCCCamManager> ().cameraChangeCount = 3;
			carCamera.GetComponent<RCCCamManager> ().ChangeCamera ();
		}
	}

	/// <summary>
	/// Runs 4 s after entry, before the 5 s Destroy.
	/// </summary>
	void DestroyCollider()
	{
		ColliderOBj.gameObject.SetActive (false);
	}

}
