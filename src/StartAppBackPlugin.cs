using UnityEngine;
using UnityEngine.UI;
using StartApp;

/// <summary>
/// StartApp plugin.
/// FOR MORE DETAILS PLEASE VISIT: http://docs.startapp.com/pages/viewpage.action?pageId=24188178?utm_source=unity&utm_medium=affiliate&utm_campaign=quickstart
/// </summary>

public class StartAppBackPlugin : MonoBehaviour
{
	void Start ()
	{
		StartAppWrapper.loadAd ();
	}


	void Update ()
	{
		// When the back key is released, the app quits only if StartApp's onBackPressed returns
		// false.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!StartAppWrapper.onBackPressed (this.gameObject.name))
				exit ();
		}
	}


	// Exit the application!
	private void exit ()
	{
		Application.Quit ();
	}
}
