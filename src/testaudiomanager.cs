/*
 * Plays audio by cloning the m_AudioSource prefab on each call and setting the clip on the clone's
 * audio component, with PlayBGM also setting it to loop; other scripts reach it through the static
 * instance.
 */
using UnityEngine;

public class testaudiomanager : MonoBehaviour {

	public static testaudiomanager					instance;

	public Object									m_AudioSource;

	private void Awake()
	{

		// Only the first object registers; OnDestroy clears instance whichever object is
		// destroyed.
		if( instance == null )
		{
			instance = this;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnDestroy()
	{

		instance = null;
	}

	public void	PlaySound( AudioClip _clip )
	{

		GameObject		soundObject = Instantiate( m_AudioSource ) as GameObject;
		soundObject.audio.clip = _clip;
		soundObject.audio.Play();
	}

	public void PlayBGM( AudioClip _clip )
	{
	
		GameObject		soundObject = Instantiate( m_AudioSource ) as GameObject;
		soundObject.audio.clip = _clip;
		soundObject.audio.loop = true;
		soundObject.audio.Play();
	}
}
