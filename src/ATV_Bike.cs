using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the vehicle and reacts to tagged zones. Height markers retune the chase camera and swap
/// the H/L labels, while finish and fail zones end the run. Tags must match exactly, including
/// case.
/// </summary>
public class ATV_Bike : MonoBehaviour {

	public GameObject ATVCam;												//Vehicle Camera.
	public GameObject RotateCam;											//Camera Rotation on Lose.
	public GameObject[] VehicleCam_H1;										//Camera Height [H1].
	public GameObject[] VehicleCam_L1;										//Camera Height [L1].
	public GameObject[] VehicleCam_H2;										//Camera Height [H2].
	public GameObject[] VehicleCam_L2;										//Camera Height [L2].

	private GameManager GamePlay;											//GameManager Access Object;
	
	/// <summary>
	/// With no GameManager in the scene, GamePlay stays null and the finish, fail and
	/// "Cam_Height_L1" branches throw.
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
			// Angle changes at once, but height and distance follow only after the coroutine's 0.2
			// s delay. The opposite height coroutine is stopped first, so only one writes the camera.
			ATVCam.GetComponent<VehicleCamera>().Angle = 45.0f;				//Increasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsDown");								//Stopping the Decrease, if running.
			StartCoroutine ("CamPositionsUp");								//Increasing the Height and Distance of Vehicle Camera.
			// Only element 0 of each label array is used, so an empty array throws here.
			VehicleCam_H1 [0].SetActive (false);							//Height Text "H" Hide.
			VehicleCam_L1 [0].SetActive (true);								//Height Text "L" Show.
		}
		if (col.gameObject.tag == "Cam_Height_L") 							//Tag Access.
		{
			ATVCam.GetComponent<VehicleCamera>().Angle = 20.0f;				//Decreasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsUp");								//Stopping the Increase, if running.
			StartCoroutine ("CamPositionsDown");							//Dacreasing the Height and Distance of Vehicle Camera.
			VehicleCam_L1 [0].SetActive (false);							//Height Text "L" Hide.
			VehicleCam_H1 [0].SetActive (true);								//Height Text "H" Show.
		}
		//2nd
		if (col.gameObject.tag == "Cam_Height_H1") 							//Tag Access.
		{
			ATVCam.GetComponent<VehicleCamera>().Angle = 45.0f;				//Increasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsDown");								//Stopping the Decrease, if running.
			StartCoroutine ("CamPositionsUp");								//Increasing the Height and Distance of Vehicle Camera.
			VehicleCam_H2 [0].SetActive (false);							//Height Text "H" Hide.
			VehicleCam_L2 [0].SetActive (true);								//Height Text "L" Show.
		}
		if (col.gameObject.tag == "Cam_Height_L1") 							//Tag Access.
		{
			ATVCam.GetComponent<VehicleCamera>().Angle = 20.0f;				//Decreasing the Angle of Vehicle Camera.
			StopCoroutine ("CamPositionsUp");								//Stopping the Increase, if running.
			StartCoroutine ("CamPositionsDown");							//Dacreasing the Height and Distance of Vehicle Camera.
			VehicleCam_L2 [0].SetActive (false);							//Height Text "L" Hide.
			VehicleCam_H2 [0].SetActive (true);								//Height Text "H" Show.
			if(GamePlay.levels>=5)
			{
			}
		}
		if (col.gameObject.tag == "Final_Point")							//Tag Access.
		{
			GamePlay.Player_Control.SetActive(false);						//Player Controller Off.
			StartCoroutine(ControlFreeze());								//Camera Rotation and Player Freeze.
			// The first outcome wins: success is flagged only if fail is not set yet, and the fail
			// branch checks the reverse.
			if (GamePlay.fail_canvas == false)								//Check Fail for Success Scenario.
			{
				GamePlay.success_canvas = true;								//Panel for Success.
				GamePlay.success=true;										//==> Adding Level Count in Next Level.
			}
		}
		// Fail is also handled in OnCollisionEnter, so it fires for trigger and solid fail
		// colliders alike.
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
			GamePlay.Player_Control.SetActive(false);						//Player Controller Off.
			StartCoroutine(ControlFreezeOnFail());							//Camera Rotation and Player Freeze.
			if (GamePlay.success_canvas == false)							//Check Success for Fail Scenario.
			{
				GamePlay.fail_canvas = true;								//Panel for Fail.
				GamePlay.fail=true;											//==> Adding Level Count in Next Level.
			}
		}
	}

	//Freeze Camera and Player on Success.
	IEnumerator ControlFreeze()												
	{
		yield return new WaitForSeconds(1f);								//Wait Time.
		ATVCam.SetActive(false);											//Main Vehicle Camera Off.
		RotateCam.SetActive(true);											//Rotation Camera On.
		// Control is cut at once, the camera swaps after 1 s, and high drag then slows the vehicle
		// for 0.5 s before FreezeAll locks position and rotation.
		gameObject.GetComponent<Rigidbody>().drag=10.0f;					//Drag Rigidbody for Slow.down.
		yield return new WaitForSeconds(0.5f);								//Wait Time.
		gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;	//Rigidbody Freeze.
	}
	//Freeze Camera and Player on Fail.
	IEnumerator ControlFreezeOnFail()										
	{
		yield return new WaitForSeconds(1f);								//Wait Time.
		ATVCam.SetActive(false);											//Main Vehicle Camera Off.
		RotateCam.SetActive(true);											//Rotation Camera On.
		gameObject.GetComponent<Rigidbody>().drag=10.0f;					//Drag Rigidbody for Slow.down.
		yield return new WaitForSeconds(0.5f);								//Wait Time.
		gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;	//Rigidbody Freeze.
	}

	//Vehicle Camera Increase Positions on Height "L".
	IEnumerator CamPositionsUp()											
	{
		yield return new WaitForSeconds(0.2f);								//Wait Time.
		float i = 3.0f;														//Height Limit from Start.
		float j = 11.0f;													//Distance Limit from Start.
		// Height climbs from 3 to 15 in 0.075 steps, about 161 passes, and distance from 11 to 21 in
		// step with it, where the decrease starts.
		while (i <= 15.0f)													//Check Height.
		{
			// A wait shorter than a frame resumes on the next frame, so this is one step per
			// frame, about 2.7 s at 60 fps.
			yield return new WaitForSeconds(0.001f);						//Wait Time.
			ATVCam.GetComponent<VehicleCamera>().height = i;				//Assigning Value to Height.
			if (j <= 21.0f)													//Check Distance.
			{
				ATVCam.GetComponent<VehicleCamera>().distance = j;			//Assigning Value to Distance.
			}
			i += 0.075f;														//Increasing Height Limit.
			j += 0.0625f;														//Increasing Distance Limit.
		}
	}
	//Vehicle Camera Decrease Positions on Height "H".
	IEnumerator CamPositionsDown()											
	{
		yield return new WaitForSeconds(0.2f);								//Wait Time.
		float i = 15.0f;													//Height Limit from Start.
		float j = 21.0f;													//Distance Limit from Start.
		// Height falls from 15 to 3 and distance from 21 to 11, where the increase starts.
		while (i >= 3.0f)													//Check Height.
		{
			yield return new WaitForSeconds(0.015f);							//Wait Time.
			ATVCam.GetComponent<VehicleCamera>().height = i;					//Assigning Value to Height.
			if (j >= 11.0f)													//Check Distance.
			{
				ATVCam.GetComponent<VehicleCamera>().distance = j;			//Assigning Value to Distance.
			}
			i -= 0.075f;														//Dncreasing Height Limit.
			j -= 0.0625f;														//Dncreasing Distance Limit.
		}
	}
}
