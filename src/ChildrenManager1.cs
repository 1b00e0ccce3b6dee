/*
 * Collects the active children at start and at once builds a queue of stop objects named stop1 to
 * stop4, hiding stops beyond the number of active children. A coroutine walks each child to the
 * stop at the same index and then sends it EnterIntoBus. The child list and the stop list are
 * matched by index, and both are built in Start in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChildrenManager1 : MonoBehaviour
{

   

    public GameObject[] children;
    int activechildren;
    public List<GameObject> activechilds = new List<GameObject>();
    public List<GameObject> queuepos = new List<GameObject>();

    /// <summary>
    /// Holds five slots, but GetBusQueuePoints fills only the first four, so the fifth stays null.
    /// </summary>
    public GameObject[] totalstopobjs = new GameObject[5];


    void Start()
    {
        CheckForChildrenActive();
        // activechildren must already be counted here, because the stop loop uses it to decide
        // which stops to hide.
        GetBusQueuePoints();
    }     // Use this for initialization

    void CheckForChildrenActive()
    {

        for (int i = 0; i < children.Length; i++)
        {

            if (children[i].gameObject.activeInHierarchy)
            {
                activechildren++;
                activechilds.Add(children[i].gameObject);

            }
        }
    }
    public void GetBusQueuePoints()
    {

        // Example: with 2 active children, stop1 and stop2 stay active and stop3 and stop4 are
        // deactivated. queuepos then holds stop1 and stop2.
        for (int i = 0; i < 4; i++)
        {
            totalstopobjs[i] = GameObject.Find("stop" + (i + 1).ToString());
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
        // A new child starts every 0.8s and gets EnterIntoBus 0.4s into its 3s walk, so walks
        // overlap.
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
       
    }
    /// <summary>
    /// Moves and turns the transform from start to end over time seconds. i rises by deltaTime/time
    /// each frame, and Lerp clamps i, so the final frame sits exactly on the end pose.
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
