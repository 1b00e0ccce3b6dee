/*
 * Handles a bus-stop trigger. When a collider whose root is tagged Player enters, it sends
 * MoveTowardsBus to its parent once and enables the door Animators of the bus saved in
 * SelectedBusNo. It also hides the stop and button objects and switches RCCCamManager with
 * cameraChangeCount 4. Its BoxCollider is off until 0.01 s after Start. Bus2Door1 and
 * Buttons1/Buttons2 are found by name in Awake and again in each Update while missing. ColliderOBj
 * is deactivated at 1.5 s and this object is destroyed at 2 s.
 */
using UnityEngine;


public class PickupTrigger : MonoBehaviour
{
	private GameObject gamemanager;
	private GameObject carCamera;
	public GameObject BusStopobj;
	public GameObject ColliderOBj;
	public GameObject ButtonsObj,ButtonsObj1,ButtonsObj2;

	/// <summary>
	/// Buses 1, 2 and 6 open one door, and buses 3, 4, 5, 7 and 8 open two.
	/// </summary>
	public GameObject BusDoor1,Bus2Door1,Bus2Door2,Bus3Door1,Bus3Door2,Bus4Door1,Bus4Door2,Bus5Door1,Bus5Door2,Bus6Door1,Bus7Door1,Bus7Door2,Bus8Door1,Bus8Door2;

	public bool TempBool;
	/// <summary>
	/// Set on the first player entry so that MoveTowardsBus and Destroy are issued only once.
	/// </summary>
	bool onetimecheck;
	void Awake()
	{

		// Name lookups run only for fields left empty in the Inspector.
		if (!Bus2Door1) {
			Bus2Door1=GameObject.Find ("BusM5Door");
		}
		
		if (ButtonsObj1==null) {
			ButtonsObj1=GameObject.Find ("Buttons1");
		}

		if (ButtonsObj2==null) {
			ButtonsObj2=GameObject.Find ("Buttons2");
		}
	}

	void Start ()
	{
		
		// The trigger is off at start and MakeBoxColliderTrue turns it on 0.01 s later, so trigger
		// contacts can begin only after that.
		GetComponent<BoxCollider> ().enabled = false;
		gamemanager = GameObject.Find ("GameManager");
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
		TempBool = false;
        Invoke ("MakeBoxColliderTrue", 0.01f);
	}

	void MakeBoxColliderTrue()
	{
		transform.GetComponent<BoxCollider> ().enabled = true;
	}


	void Update ()
	{	
		// Each frame retries a lookup only while its field is still missing; GameObject.Find
		// returns active objects only.
		if (!Bus2Door1) {
			Bus2Door1=GameObject.Find ("BusM5Door");
		}

		if (ButtonsObj1==null) {
			ButtonsObj1=GameObject.Find ("Buttons1");
		}

		if (ButtonsObj2==null) {
			ButtonsObj2=GameObject.Find ("Buttons2");
		}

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
		// Testing the root's tag lets any child collider of the player count. Everything below the
		// onetimecheck block runs again on each such entry.
		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {

			if(!onetimecheck)
			{
				onetimecheck=true;
				transform.parent.gameObject.SendMessage ("MoveTowardsBus");
				// Destroy waits until the invokes below have run, so the rest of this handler still
				// runs. The onetimecheck guard keeps a second collider from sending MoveTowardsBus
				// again.
				Destroy(gameObject, 2f);
			}

			// SelectedBusNo picks which door Animators to enable; values outside 1 to 8 open no
			// door.
			if(PlayerPrefs.GetInt("SelectedBusNo")==1)
			{
				BusDoor1.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(PlayerPrefs.GetInt("SelectedBusNo")==2)
			{
				Bus2Door1.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(PlayerPrefs.GetInt("SelectedBusNo")==3)
			{
				
				Bus3Door1.gameObject.GetComponent<Animator>().enabled=true;
				Bus3Door2.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(PlayerPrefs.GetInt("SelectedBusNo")==4)
			{
				
				Bus4Door1.gameObject.GetComponent<Animator>().enabled=true;
				Bus4Door2.gameObject.GetComponent<Animator>().enabled=true;
			}


			if(PlayerPrefs.GetInt("SelectedBusNo")==5)
			{
				
				Bus5Door1.gameObject.GetComponent<Animator>().enabled=true;
				Bus5Door2.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(PlayerPrefs.GetInt("SelectedBusNo")==6)
			{
				
				Bus6Door1.gameObject.GetComponent<Animator>().enabled=true;
			}


			if(PlayerPrefs.GetInt("SelectedBusNo")==7)
			{
				
				Bus7Door1.gameObject.GetComponent<Animator>().enabled=true;
				Bus7Door2.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(PlayerPrefs.GetInt("SelectedBusNo")==8)
			{
				
				Bus8Door1.gameObject.GetComponent<Animator>().enabled=true;
				Bus8Door2.gameObject.GetComponent<Animator>().enabled=true;
			}
			print ("stop all controls and move Children and change camera");
			TempBool = true;
			Invoke ("DestroyCollider", 1.5f);
			Invoke ("MakeBusOpen", 1f);

			BusStopobj.gameObject.SetActive (false);
			ButtonsObj.gameObject.SetActive (false);
			ButtonsObj1.gameObject.SetActive (false);
			ButtonsObj2.gameObject.SetActive (false);


			// The count is set before ChangeCamera so the switch uses it.
			carCamera.GetComponent<RCCCamManager> ().cameraChangeCount = 4;
			carCamera.GetComponent<RCCCamManager> ().ChangeCamera ();
		}
	}

	/// <summary>
	/// Deactivates ColliderOBj rather than destroying it.
	/// </summary>
	void DestroyCollider()
	{
		ColliderOBj.gameObject.SetActive (false);
	}

}
