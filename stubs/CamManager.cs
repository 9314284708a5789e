// Stand-in for the car controller asset's camera manager: the fields the game sets, no camera rig.
using UnityEngine;

public class CamManager : MonoBehaviour
{
	public bool camerachange;
	public int cameraChangeCount;
	public GameObject target;
}
