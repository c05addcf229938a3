using UnityEngine;
using LitJson;

/// <summary>
/// Writes the LitJson text of a TestClass with sample values to the log.
/// </summary>
public class classtojson : MonoBehaviour {

	// Use this for initialization
	void Start () {
		var myclass = new TestClass();
		myclass.Inde = 2;
		myclass.hihi = "ho";

		var _txt = JsonMapper.ToJson(myclass);
		Debug.Log(_txt);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

public class TestClass
{
	public int Inde;
	public string hihi;
}
