// Stand-ins for the car camera plug-in's camera manager and a car's camera settings, not the plug-in:
// ChangeCamera goes to the next camera mode, cameraChangeCount up by one; nothing is rendered.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
	public int cameraChangeCount;

	public void ChangeCamera()
	{
		cameraChangeCount++;
		Debug.Log("RCCCamManager: camera mode " + cameraChangeCount);
	}
}

public class RCCCarCameraConfig : MonoBehaviour { }
