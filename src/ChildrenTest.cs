/*
 * Drives one child: at start it collects seat markers named after its own GameObject name plus 1
 * to 5. EnterIntoBus walks it to the object named bustrigger and then from marker to marker,
 * parenting it to each, until it sits. After that it enables the controls, opens the doors of the
 * bus chosen by the PlayerPrefs key SelectedBusNo, and switches the car camera. CheckNewPoints
 * builds a return route and hands it to MoveChildsDestination, which unparents the child and walks
 * it along that route. Door and button references that are missing are looked up by name in Awake
 * and again every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChildrenTest : MonoBehaviour
{

    #region public variables
    public Animator anim;
    public Transform goal;
    public GameObject t1;
    private GameObject carCamera;
    /// <summary>
    /// Each Awake overwrites this, so with several children it refers to the last one that woke.
    /// </summary>
    public static ChildrenTest instance;
    public GameObject ColliderObj;
    public GameObject ButtonsObj;
    public GameObject ButtonsObj1;
    public GameObject ButtonsObj2;
    public GameObject BusDoor1;
    public GameObject Bus2Door1;
    public GameObject Bus2Door2;
    public GameObject Bus3Door1;
    public GameObject Bus3Door2;
    public GameObject Bus4Door1;
    public GameObject Bus4Door2;
    public GameObject Bus5Door1;
    public GameObject Bus5Door2;
    public GameObject Bus6Door1;
    public GameObject Bus7Door1;
    public GameObject Bus7Door2;
    public GameObject Bus8Door1;
    public GameObject Bus8Door2;
    public List<GameObject> points = new List<GameObject>();
    public List<GameObject> newpoints = new List<GameObject>();
    #endregion
    void Awake()
    {
        if (!Bus2Door1)
        {
            Bus2Door1 = GameObject.Find("BusM5Door");

        }
        // Reset to 0 here so it reads 1 only after EnterIntoBus finishes seating the child.
        PlayerPrefs.SetInt("CanShowSteeringWheel", 0);
        anim = GetComponent<Animator>();
        instance = this;
        // If no RCCCamManager exists, accessing .gameObject on the null result throws and the rest
        // of Awake is skipped.
        carCamera = FindObjectOfType<RCCCamManager>().gameObject;
        if (ButtonsObj1 == null)
            ButtonsObj1 = GameObject.Find("Buttons1");
        if (ButtonsObj2 == null)
            ButtonsObj2 = GameObject.Find("Buttons2");
    }     // Use this for initialization
    IEnumerator Start()
    {

        string childName = gameObject.name;

        if (gameObject.name == childName)
        {
            // Example: an object named Child looks up Child1 to Child5, 0.2s apart, so this takes
            // about 1s. Names not found are skipped, and the markers it finds keep their numbered
            // order.
            for (int i = 0; i < 5; i++)
            {
                yield return new WaitForSeconds(0.2f);
                string markerName = childName + (i + 1).ToString();
                var marker = GameObject.Find(markerName);
                if (marker != null)
                {
                    points.Add(marker);
                }
            }
        }
    }     // Use this for initialization


    // Update is called once per frame
    void Update()
    {

        // Retried every frame while null, because GameObject.Find only returns active objects and
        // these may be activated later.
        if (!Bus2Door1)

        {
            Bus2Door1 = GameObject.Find("BusM5Door");

        }

        if (ButtonsObj1 == null)
            ButtonsObj1 = GameObject.Find("Buttons1");

        if (ButtonsObj2 == null)
            ButtonsObj2 = GameObject.Find("Buttons2");

    }
    IEnumerator EnterIntoBus()
    {
        // ColliderObj is switched off first, before the 3s wait and the walk.
        ColliderObj.gameObject.SetActive(false);
        yield return new WaitForSeconds(3f);
        anim.SetBool("walk", true);
        anim.speed = 1;
        t1 = GameObject.Find("bustrigger");
        // The walk time grows with the marker count: with 3 markers it is 1 + 3 × 0.5 = 2.5s.
        StartCoroutine(MoveObject(gameObject.transform, transform.position, t1.transform.position, 1f + points.Count * 0.5f, transform.rotation, t1.transform.rotation));
        yield return new WaitForSeconds(0.85f);
        int i = 0;

        while (i < points.Count)
        {
            yield return new WaitForSeconds(0.85f);
            // Each move starts from wherever the transform is at the moment it begins.
            StartCoroutine(MoveObject(gameObject.transform, transform.position, points[i].transform.position, 1.6f, transform.rotation, points[i].transform.rotation));
            // Parenting makes the child follow the marker's transform from here on.
            transform.parent = points[i].transform;
            // After the last marker, an extra 0.85s passes before walking stops and the sit
            // trigger fires.
            if (i == points.Count - 1)
            {
                yield return new WaitForSeconds(0.85f);
                anim.SetBool("walk", false);
                anim.SetTrigger("sit");
            }
            i++;
        }
        yield return new WaitForSeconds(3);

        print("now you have to show controls");
        PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
        // Raised to 2 if lower; a higher stored value is left as it is.
        if (PlayerPrefs.GetInt("FirstTimePickedUp") < 2)
        {
            PlayerPrefs.SetInt("FirstTimePickedUp", 2);
        }


        // Values 1 to 8 set OpenDoor to 1 on the matching door animators; buses 1, 2 and 6 have
        // one door and the others two. Any other value opens no door.
        if (PlayerPrefs.GetInt("SelectedBusNo") == 1)
        {
            BusDoor1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        }

        if (PlayerPrefs.GetInt("SelectedBusNo") == 2)
        {
            Bus2Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 3)
        {
            Bus3Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus3Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);

        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 4)
        {
            Bus4Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus4Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 5)
        {
            Bus5Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus5Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 6)
        {
            Bus6Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);

        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 7)
        {
            Bus7Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus7Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);

        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 8)
        {
            Bus8Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus8Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);

        }






        ButtonsObj.gameObject.SetActive(true);
        ButtonsObj1.gameObject.SetActive(true);
        ButtonsObj2.gameObject.SetActive(true);
        // The count is zeroed just before ChangeCamera is called.
        carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
        carCamera.GetComponent<RCCCamManager>().ChangeCamera();
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot, Quaternion endrot)
    {
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
            yield return null;
        }
    }

    /// <summary>
    /// Visits each object in test in order, starting a 1s move every second.
    /// </summary>
    IEnumerator Child1Points(GameObject[] test)
    {
        int i = 0;
        while (i < test.Length)
        {
            yield return new WaitForSeconds(1);
            t1 = test[i];

            StartCoroutine(MoveObject(gameObject.transform, transform.position, t1.transform.position, 1f, transform.rotation, t1.transform.rotation));
            i++;
        }
    }

    public void DropChildren()
    {
        StartCoroutine("MoveChildsDestination");
    }
    IEnumerator MoveChildsDestination()
    {
        print("change camera here");
        // Unparenting stops the child following the seat marker it was attached to last.
        transform.parent = null;
        yield return new WaitForSeconds(1);

        int i = 0;
        while (i < newpoints.Count)
        {

            yield return new WaitForSeconds(0.85f);
            // Adds 180° to Y so the child ends facing opposite to the marker's heading.
            var rot = Quaternion.Euler(newpoints[i].transform.eulerAngles.x, newpoints[i].transform.eulerAngles.y - 180, newpoints[i].transform.eulerAngles.z);
            StartCoroutine(MoveObject(gameObject.transform, transform.position, newpoints[i].transform.position, 1f, transform.rotation, rot));
            // The pause grows with route length: with 8 points it is 2.4s per step.
            yield return new WaitForSeconds(newpoints.Count * 0.3f);
            anim.SetBool("walk", true);
            print("here add child photos clicking and random animations");
            i++;
        }

    }
    public void CheckNewPoints()
    {
        StartCoroutine("GetNewpoints");
    }

    IEnumerator GetNewpoints()
    {
        // This copies the reference, not the list, so Reverse and the Adds below change points
        // too, and the "d" markers added to points also land in newpoints. Example: [C1,C2,C3]
        // becomes [C3,C2,C1,bustrigger,stop1,Cd1,Cd2,Cd3].
        newpoints = points;
        newpoints.Reverse();
        t1 = GameObject.Find("bustrigger");
        newpoints.Add(t1);
        newpoints.Add(GameObject.Find("stop1"));
        string childName = gameObject.name;

        if (gameObject.name == childName)
        {
            for (int i = 0; i < 3; i++)
            {
                yield return new WaitForSeconds(0.2f);
                string markerName = childName + "d" + (i + 1).ToString();
                print(markerName);
                var marker = GameObject.Find(markerName);
                if (marker != null)
                {
                    points.Add(marker);
                }
            }
        }
        // Starts only after the three lookups, so any drop markers found are already on the route.
        DropChildren();
    }
}
