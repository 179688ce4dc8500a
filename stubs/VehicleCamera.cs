// Stand-in for the vehicle chase-camera asset: it holds the values that ATV_Bike and Car_Cam set,
// and moves no camera.
using UnityEngine;

public class VehicleCamera : MonoBehaviour {

	public float Angle;
	public float height;
	public float distance;
}
