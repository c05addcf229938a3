using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Start, Update, Init and SendToken do nothing, so SendToken finishes as soon as it is run as a
/// coroutine.
/// </summary>
public class Token : MonoBehaviour {

	protected string tokentesturl = "http://203.0.113.10/t100/token.php?mode=SaveToken&service=T100&ostype=1&mtype=1"+"&udid=<DEVICE_UDID>"+"&token=<PUSH_TOKEN>";
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	protected void Init(){
		
	}
	
	protected IEnumerator SendToken()
	{
		yield break;
	}
	
}
