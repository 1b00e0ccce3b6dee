/*
 * Gathers the children that are active in the hierarchy at start and, once an RCCCarCameraConfig
 * object exists, builds a queue of stop objects named stop1 to stop5. Stops beyond the number of
 * active children are hidden. A coroutine walks each child in turn to its matching stop and then
 * sends it an EnterIntoBus message. activechilds and queuepos line up by index, so the child at
 * index n goes to stop n+1. For that reason CheckForChildrenActive must run before
 * GetBusQueuePoints.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChildrenManager : MonoBehaviour
{



    public GameObject[] children;
    /// <summary>
    /// Count of active children; it equals activechilds.Count after Start and bounds both queue
    /// loops.
    /// </summary>
    int activechildren;
    public List<GameObject> activechilds = new List<GameObject>();
    public List<GameObject> queuepos = new List<GameObject>();
    public Transform PlayerObj;
    public GameObject[] totalstopobjs = new GameObject[5];


    void Start()
    {
        CheckForChildrenActive();
        Invoke("Test", 0.5f);
    }     // Use this for initialization

    void Test()
    {
    }

    void CheckForChildrenActive()
    {

        for (int i = 0; i < children.Length; i++)
        {

            // activeInHierarchy also excludes a child whose parent is inactive.
            if (children[i].gameObject.activeInHierarchy)
            {
                activechildren++;
                activechilds.Add(children[i].gameObject);

            }
        }
    }
    public void GetBusQueuePoints()
    {

        // Example: with 3 active children, stop1 to stop3 stay active and stop4 and stop5 are
        // deactivated. queuepos then holds stop1, stop2 and stop3.
        for (int i = 0; i < 5; i++)
        {
            totalstopobjs[i] = GameObject.Find("stop"+(i+1).ToString());
            if (i >= activechildren)
            {
                totalstopobjs[i].gameObject.SetActive(false);
            }
        }


        for (int i = 0; i < activechildren; i++)
        {
            queuepos.Add(totalstopobjs[i].gameObject);
        }


    }

    int childIndex;
    IEnumerator MoveTowardsBus()
    {
        yield return new WaitForSeconds(2);
        childIndex = 0;
        // Each child waits 0.4s, starts a 3s move without waiting for it, then gets EnterIntoBus
        // 0.4s later. Children therefore start 0.8s apart and walk at the same time.
        while (childIndex < activechildren)
        {
            yield return new WaitForSeconds(0.4f);
            activechilds[childIndex].gameObject.GetComponent<Animator>().SetBool("walk", true);
            activechilds[childIndex].gameObject.GetComponent<Animator>().speed = 1.6f;
            StartCoroutine(MoveObject(activechilds[childIndex].gameObject.transform, activechilds[childIndex].transform.position, queuepos[childIndex].transform.position, 3f, activechilds[childIndex].transform.rotation, queuepos[childIndex].transform.rotation));

            yield return new WaitForSeconds(0.4f);
            activechilds[childIndex].gameObject.SendMessage("EnterIntoBus");

            childIndex++;
        }


    }
    void Update()
    {
        // Once PlayerObj is set, this block is skipped, so the queue is built only the first time
        // the camera config is found.
        if(PlayerObj==null && FindObjectOfType<RCCCarCameraConfig>()!=null)
        {
            PlayerObj = FindObjectOfType<RCCCarCameraConfig>().transform;
            GetBusQueuePoints();
        }  
       
    }
    /// <summary>
    /// rate is 1/time. With time 3 at 60 fps, i grows by about 0.0056 per frame and reaches 1 after
    /// about 180 frames. Lerp clamps i at 1, so the last frame lands exactly on endPos even when i
    /// overshoots.
    /// </summary>
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time,Quaternion startrot,Quaternion endrot)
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

 

}
