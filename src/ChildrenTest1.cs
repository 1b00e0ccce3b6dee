/*
 * Moves a character with an Animator through named scene markers. On start it collects up to five
 * markers named after its own GameObject. EnterIntoBus walks it to the bus trigger and then
 * through those markers, parenting it to each one and sitting at the last. The drop path reverses
 * that route, adds exit markers and walks it back out. All movement runs through MoveObject
 * coroutines that interpolate position and rotation, and each Awake overwrites the static instance
 * with the latest copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChildrenTest1 : MonoBehaviour {

	public Animator anim;
	public List<GameObject> points = new List<GameObject>();
	public List<GameObject> newpoints = new List<GameObject>();
	public Transform goal;
	public GameObject t1;
	private GameObject carCamera;
	public static ChildrenTest1 instance;
	public GameObject ColliderObj;
	public GameObject ButtonsObj;
	public GameObject BusDoor1;
	public GameObject BusDoor11;
	// Use this for initialization
	void Awake () {
		anim =GetComponent<Animator> ();
		instance = this;
		// Finds the camera manager once; Awake throws a NullReferenceException if none is in the
		// scene, since .gameObject is read on the result.
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
	}

	IEnumerator Start()
	{
		string childName = gameObject.name;
		if( gameObject.name ==   childName)
		{
			// Looks for markers named after this object with suffixes 1 to 5, checking one every
			// 0.2 s; for example, an object named Kid looks for Kid1 to Kid5. Missing ones are
			// skipped, so points holds only the markers found, in suffix order.
			for (int i = 0; i < 5; i++) {
				yield return new WaitForSeconds (0.2f);
				string markerName = childName + (i + 1).ToString ();
				GameObject marker = GameObject.Find (markerName);
				if (marker != null) {
					points.Add (marker);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		

	}

	IEnumerator EnterIntoBus()
	{
		yield return new WaitForSeconds (3);

		anim.SetBool ("walk", true);
		anim.speed = 1f;

		t1 = GameObject.Find ("bustrigger");
	
		// The first leg to the bus trigger takes longer the more markers there are: 1 + Count*0.5
		// s, so three markers give 2.5 s.
		StartCoroutine (MoveObject (gameObject.transform, transform.position, t1.transform.position, 1 + points.Count*0.5f, gameObject.transform.rotation, t1.transform.rotation));
		yield return new WaitForSeconds (0.85f);
		// Each marker leg starts after fixed 0.85 s waits, not when the previous move ends.
		// Parenting to the marker makes the child follow that marker's transform from then on.
		for (int k = 0; k < points.Count; k++) {
			yield return new WaitForSeconds (0.85f);
			StartCoroutine (MoveObject (gameObject.transform, transform.position, points [k].transform.position, 1.6f, gameObject.transform.rotation, points [k].transform.rotation));
			transform.parent = points [k].transform;
			if (k == points.Count - 1) {
				yield return new WaitForSeconds (0.85f);
				anim.SetBool ("walk", false);
				anim.SetTrigger ("sit");
			}
		}
		yield return new WaitForSeconds (3);
		print ("now you have to show controls");
		// FirstTimePickedUp is raised to at least 2. Only a stored value of exactly 3 takes the
		// completion path, which bumps it to 4 and loads the LevelComplete scene.
		if (PlayerPrefs.GetInt ("FirstTimePickedUp") < 2) {
			PlayerPrefs.SetInt ("FirstTimePickedUp", 2);

		}
		if (PlayerPrefs.GetInt ("FirstTimePickedUp") == 3) {
			Debug.Log ("Showthe Secod Popuop");
			PlayerPrefs.SetInt ("FirstTimePickedUp", 4);
			Application.LoadLevel("LevelComplete");

		

	
		}

		BusDoor1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor",1);
		ColliderObj.gameObject.SetActive (false);
		ButtonsObj.gameObject.SetActive (true);

			carCamera.GetComponent<RCCCamManager>().cameraChangeCount = -1;
			carCamera.GetComponent<RCCCamManager>().ChangeCamera();
		
		}
	

	/// <summary>
	/// Interpolates from start values captured at call time over time seconds. i grows by
	/// deltaTime/time per frame, so with time 2 and 0.5 s frames it reaches 1 after four frames.
	/// Lerp clamps i, so overshooting 1 still lands exactly on endPos and endrot.
	/// </summary>
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot,Quaternion endrot)
	{
		var i = 0.0f;
		var rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			thisTransform.rotation = Quaternion.Lerp (startrot,endrot, i);
			yield return null;
		}

	}

	IEnumerator Child1Points(GameObject[] test)
	{
			for (int i = 0; i < test.Length; i++) {
				yield return new WaitForSeconds (1);
				t1 = test [i];
				StartCoroutine (MoveObject (gameObject.transform, transform.position, t1.transform.position, 1, gameObject.transform.rotation, t1.transform.rotation));
			}
	}
	public void DropChildren()
	{
		StartCoroutine ("MoveChildsDestination");
	}
	IEnumerator MoveChildsDestination()
	{
			print ("change camera here");
			transform.parent = null;

			yield return new WaitForSeconds (1);
			for (int n = 0; n < newpoints.Count; n++) {
				yield return new WaitForSeconds (0.85f);
				// Target rotation is the marker's own rotation with its yaw turned 180 degrees, so
				// the child faces the opposite way to how it came in.
				Quaternion rot = Quaternion.Euler (newpoints [n].transform.eulerAngles.x, newpoints [n].transform.eulerAngles.y - 180, newpoints [n].transform.eulerAngles.z);
				StartCoroutine (MoveObject (gameObject.transform, transform.position, newpoints [n].transform.position, 1, gameObject.transform.rotation, rot));
				// The pause scales with list size; ten entries give a 3 s wait after each move
				// starts.
				yield return new WaitForSeconds (newpoints.Count*0.3f);
				anim.SetBool ("walk", true);
				print ("here add child photos clicking and random animations");

			}
	}

	public void CheckNewPoints()
	{
		StartCoroutine ("GetNewpoints");
	}
	IEnumerator GetNewpoints()
	{
		// This copies the reference, not the list, so points and newpoints become one list.
		// Reverse and every Add below, including the d-suffixed markers, change both. The final
		// order is the original markers reversed, then bustrigger, then stop1, then any name+d1 to
		// d3 markers found.
		newpoints = points;
		newpoints.Reverse ();
		t1 = GameObject.Find ("bustrigger");
		newpoints.Add (t1);
		newpoints.Add (GameObject.Find ("stop1"));

		string childName = gameObject.name;
		if( gameObject.name ==   childName)
		{
			for (int i = 0; i < 3; i++) {
				yield return new WaitForSeconds (0.2f);
				string markerName = childName+"d"+(i+1).ToString ();
				print(markerName);
				GameObject marker = GameObject.Find (markerName);
				if (marker != null) {
					points.Add (marker);
				}
			}

		}
	
		// Runs only after all markers are appended, so the drop walk covers the reversed route
		// plus the exit markers.
		DropChildren ();
	}
}
