using UnityEngine;

public class UpdateAppWindow : MonoBehaviour {

	public UpdateAppWindow ()
	{
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowUI()
	{
		
	}
	
	/// <summary>
	/// The click sound is played before the store page is opened in the platform handler.
	/// </summary>
	public void OnClickOk(){
		AudioManager.Instance.PlayClickSound();
	    Application.OpenURL("https://play.google.com/store/apps/details?id=com.rentanix.t100");
	}
}
