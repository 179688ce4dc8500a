using UnityEngine;
using System.Collections;

/// <summary>
/// Same zone handling as ATV_Bike, with a wider camera range and no level check in the
/// "Cam_Height_L1" branch.
/// </summary>
public class Car_Cam : MonoBehaviour {

	public GameObject CarCam;												//Vehicle Camera.
	public GameObject RotateCam;											//Camera Rotation on Lose.
	public GameObject[] VehicleCam_H1;										//Camera Height [H1].
	public GameObject[] VehicleCam_L1;										//Camera Height [L1].
	public GameObject[] VehicleCam_H2;										//Camera Height [H2].
	public GameObject[] VehicleCam_L2;										//Camera Height [L2].

	private GameManager GamePlay;											//GameManager Access Object;

	/// <summary>
	/// Without a GameManager in the scene, GamePlay stays null and the finish and fail branches
	/// throw.
	/// </summary>
	void Start () 
	{
		//GameManager Script Object.
		GamePlay = FindObjectOfType (typeof(GameManager)) as GameManager;	//Accrssing GameManager Script File.
	}

	void Update () 
	{
	
	}

	//Height Positions on Player Approach.
	void OnTriggerEnter(Collider col)
	{
		//Height Positions and Angle[Field of View].
		if (col.gameObject.tag == "Cam_Height_H") 							//Tag Access.
		{
			CarCam.GetComponent<VehicleCamera>().Angle = 45.0f;				//Increasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsDown");								//Stopping the Decrease, if running.
			StartCoroutine ("CamPositionsUp");								//Increasing the Height and Distance of Vehicle Camera.
			// Each label array needs at least one element, because only index 0 is toggled.
			VehicleCam_H1 [0].SetActive (false);							//Height Text "H" Hide.
			VehicleCam_L1 [0].SetActive (true);								//Height Text "L" Show.
		}
		if (col.gameObject.tag == "Cam_Height_L") 							//Tag Access.
		{
			CarCam.GetComponent<VehicleCamera>().Angle = 20.0f;				//Decreasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsUp");								//Stopping the Increase, if running.
			StartCoroutine ("CamPositionsDown");							//Dacreasing the Height and Distance of Vehicle Camera.
			VehicleCam_L1 [0].SetActive (false);							//Height Text "L" Hide.
			VehicleCam_H1 [0].SetActive (true);								//Height Text "H" Show.
		}
		//2nd
		if (col.gameObject.tag == "Cam_Height_H1") 							//Tag Access.
		{
			CarCam.GetComponent<VehicleCamera>().Angle = 45.0f;				//Increasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsDown");								//Stopping the Decrease, if running.
			StartCoroutine ("CamPositionsUp");								//Increasing the Height and Distance of Vehicle Camera.
			VehicleCam_H2 [0].SetActive (false);							//Height Text "H" Hide.
			VehicleCam_L2 [0].SetActive (true);								//Height Text "L" Show.
		}
		if (col.gameObject.tag == "Cam_Height_L1") 							//Tag Access.
		{
			CarCam.GetComponent<VehicleCamera>().Angle = 20.0f;				//Decreasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsUp");								//Stopping the Increase, if running.
			StartCoroutine ("CamPositionsDown");							//Dacreasing the Height and Distance of Vehicle Camera.
			VehicleCam_L2 [0].SetActive (false);							//Height Text "L" Hide.
			VehicleCam_H2 [0].SetActive (true);								//Height Text "H" Show.
		}
		if (col.gameObject.tag == "Final_Point")							//Tag Access.
		{
			GamePlay.Player_Control.SetActive(false);						//Player Controller Off.
			StartCoroutine(ControlFreeze());								//Camera Rotation and Player Freeze.
			// The first outcome wins: success is set only if fail is not, and the fail path checks
			// the reverse.
			if (GamePlay.fail_canvas == false)								//Check Fail for Success Scenario.
			{
				GamePlay.success_canvas = true;								//Panel for Success.
				GamePlay.success=true;										//==> Adding Level Count in Next Level.
			}
		}
		if (col.gameObject.tag == "FailCollider")							//Tag Access.
		{
			GamePlay.Player_Control.SetActive(false);						//Player Controller Off.
			StartCoroutine(ControlFreezeOnFail());							//Camera Rotation and Player Freeze.
			if (GamePlay.success_canvas == false)							//Check Success for Fail Scenario.
			{
				GamePlay.fail_canvas = true;								//Panel for Fail.
				GamePlay.fail=true;											//==> Adding Level Count in Next Level.
			}
		}
	}
	//Fail on Player Collision with Enemy.
	void OnCollisionEnter(Collision col)									
	{
		//Fail Scenario.
		if (col.gameObject.tag == "FailCollider")							//Tag Access.
		{
			// Same fail path as the trigger branch, for fail objects with a solid collider.
			GamePlay.Player_Control.SetActive(false);						//Player Controller Off.
			StartCoroutine(ControlFreezeOnFail());							//Camera Rotation and Player Freeze.
			if (GamePlay.success_canvas == false)							//Check Success for Fail Scenario.
			{
				GamePlay.fail_canvas = true;								//Panel for Fail.
				GamePlay.fail=true;											//==> Adding Level Count in Next Level.
			}
		}
	}

	IEnumerator CamPositionsUp()											//Vehicle Camera Positions on Height pass.
	{
		yield return new WaitForSeconds(0.2f);								//Wait Time.
		float i = 3.0f;														//Height Limit from Start.
		float j = 16.0f;													//Distance Limit from Start.
		// Height runs from 3 to 20 in 0.5 steps, 35 passes. Distance rises 0.4 per pass from 16
		// and stops being written near 28 after about 31 passes, while height climbs four more.
		while (i <= 20.0f)													//Check Height.
		{
			// A wait under one frame resumes on the next frame, so the rise takes about 35 frames,
			// roughly 0.6 s at 60 fps.
			yield return new WaitForSeconds(0.005f);						//Wait Time.
			CarCam.GetComponent<VehicleCamera>().height = i;				//Assigning Value to Height.
			if (j <= 28.0f)													//Check Distance.
			{
				CarCam.GetComponent<VehicleCamera>().distance = j;			//Assigning Value to Distance.
			}
			i += 0.5f;														//Increasing Height Limit.
			j += 0.4f;														//Increasing Distance Limit.
		}
	}
	//Vehicle Camera Decrease Positions on Height "H".
	IEnumerator CamPositionsDown()											
	{
		yield return new WaitForSeconds(0.2f);								//Wait Time.
		float i = 20.0f;													//Height Limit from Start.
		float j = 28.0f;													//Distance Limit from Start.
		// Height falls from 20 to 3 over 35 passes, and distance stops being written near 16 after
		// about 31.
		while (i >= 3.0f)													//Check Height.
		{
			yield return new WaitForSeconds(0.005f);						//Wait Time.
			CarCam.GetComponent<VehicleCamera>().height = i;				//Assigning Value to Height.
			if (j >= 16.0f)													//Check Distance.
			{
				CarCam.GetComponent<VehicleCamera>().distance = j;			//Assigning Value to Distance.
			}
			i -= 0.5f;														//Dncreasing Height Limit.
			j -= 0.4f;														//Dncreasing Distance Limit.
		}
	}
	//Freeze Camera and Player on Success.
	IEnumerator ControlFreeze()
	{
		yield return new WaitForSeconds(1f);								//Wait Time.
		CarCam.SetActive(false);											//Main Vehicle Camera Off.
		RotateCam.SetActive(true);											//Rotation Camera On.
		// Drag slows the vehicle for 0.5 s before FreezeAll locks position and rotation. The
		// camera swap waits 1 s after control is cut.
		gameObject.GetComponent<Rigidbody>().drag=10.0f;					//Drag Rigidbody for Slow.down.
		yield return new WaitForSeconds(0.5f);								//Wait Time.
		gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;	//Rigidbody Freeze.
	}
	//Freeze Camera and Player on Fail.
	IEnumerator ControlFreezeOnFail()
	{
		yield return new WaitForSeconds(1f);								//Wait Time.
		CarCam.SetActive(false);											//Main Vehicle Camera Off.
		RotateCam.SetActive(true);											//Rotation Camera On.
		gameObject.GetComponent<Rigidbody>().drag=10.0f;					//Drag Rigidbody for Slow.down.
		yield return new WaitForSeconds(0.5f);								//Wait Time.
		gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;	//Rigidbody Freeze.
	}
}
