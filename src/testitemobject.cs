using UnityEngine;

public class testitemobject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes itself on any trigger contact; the player's own handler decides the effect by this
	/// object's layer.
	/// </summary>
	void OnTriggerEnter()
	{
		Destroy (this.gameObject);
	}

}
