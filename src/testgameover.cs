/*
 * Pauses the game by setting timeScale to 0 when shown; a click then restores the time scale and
 * reloads the main scene.
 */
using UnityEngine;

public class testgameover : MonoBehaviour {

	protected bool m_Shown = false;

	// Update is called once per frame
	void Update ()
	{
		if (m_Shown)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Time.timeScale carries over across scene loads, so it has to be reset first.
				Time.timeScale = 1f;
				Application.LoadLevel(Constant.SCENE_Main);
			}
		}
	}

	public void ShowGameOver()
	{
		gameObject.SetActive (true);
		Time.timeScale = 0f;
		m_Shown = true;
	}
}
