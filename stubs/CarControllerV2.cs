// Stand-in for the car controller asset: the fields the game sets, no vehicle physics.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public bool mobileController = true;
	public float EngineTorque;
	public float maxSpeed;

	// The wheels the controller drives, and the three wheel sets the garage swaps in.
	public Transform FrontLeftWheelT, FrontRightWheelT, RearLeftWheelT, RearRightWheelT;
	public Transform FLWheelTransform0, FRWheelTransform0, RLWheelTransform0, RRWheelTransform0;
	public Transform FLWheelTransform1, FRWheelTransform1, RLWheelTransform1, RRWheelTransform1;
	public Transform FLWheelTransform2, FRWheelTransform2, RLWheelTransform2, RRWheelTransform2;
}
