/*
 * Runs a tap-to-start round: Update waits for the first mouse click, then FixedUpdate spawns
 * obstacles on a timer and advances the player, calling game over when the player leaves the
 * camera's vertical bounds. PassedObstacle raises the score, and pausing stops both the round
 * logic and Unity time. All sounds go through testaudiomanager.instance.
 */
using UnityEngine;

public class testgamemanager : MonoBehaviour {

	public static testgamemanager					instance;

	public Camera									m_Camera;

	public testscript								m_Player;

	public testgameover								m_GameOver;

	public GameObject								m_ReadyObject;
	public GameObject								m_PauseObject;
	public GameObject								m_ResumeObject;

	public int										m_Score;
	public tk2dTextMesh								m_ScoreText;
	public AudioClip								m_ScoreSound;
	public AudioClip								m_BGMSound;

	protected bool									m_ReadyToStart;

	public Object									m_ObstacleObject;
	public float									m_ObstacleRegenTime = 3;
	public float									m_ObstacleRegenTimer;

	protected bool									m_GamePaused;

	public AudioClip								m_SizeUpSound;
	public AudioClip								m_SizeDownSound;
	public AudioClip								m_SpeedUpSound;
	public AudioClip								m_SpeedDownSound;

	// Use this for initialization
	void Awake()
	{

		if( instance == null )
		{
			instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		// testaudiomanager.instance must already be set by its Awake, so the audio manager has to
		// be present in the scene.
		testaudiomanager.instance.PlayBGM( m_BGMSound );
	}
	
	// Update is called once per frame
	void Update () {

		m_ScoreText.text = m_Score.ToString();

		// Nothing in this class sets m_ReadyToStart back to false, so later clicks do nothing.
		if( !m_ReadyToStart )
		{
			if( Input.GetMouseButtonDown( 0 ) )
			{
				StartGame();
			}
		}
	}



	void	FixedUpdate()
	{
		if( m_ReadyToStart && !m_GamePaused )
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so spawn timing
			// advances per physics step.
			ProcessObstacleSpawn( Time.deltaTime );
			ProcessGame();
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public bool		IsPlaying() { return m_ReadyToStart && !m_GamePaused ; }


	private void		StartGame()
	{

		m_ReadyToStart = true;

		m_ReadyObject.gameObject.SetActive( false );
	}

	private void ProcessGame()
	{


		m_Player.Process( Time.deltaTime );

		// orthographicSize is half the view height; with a size of 5, game over is called once y
		// is above 5 or below -5.
		if( m_Player.transform.position.y > m_Camera.orthographicSize ||
		    m_Player.transform.position.y < -m_Camera.orthographicSize )
		{
			ShowGameOver();
		}
	}

	public void	ShowGameOver()
	{

		m_GameOver.ShowGameOver();

		PRISAVEXGooglePlayGamesManager.Instance.PostToLeaderBoard( m_Score , Constant.T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID );
		UserDataManager.Instance.SaveUserData();

	}

	private void	ProcessObstacleSpawn( float _deltatime )
	{

		m_ObstacleRegenTimer += _deltatime;

		if( m_ObstacleRegenTimer > m_ObstacleRegenTime )
		{
			// Subtracting instead of zeroing keeps the overshoot, so spawns average one per
			// m_ObstacleRegenTime seconds.
			m_ObstacleRegenTimer -= m_ObstacleRegenTime;


			GameObject			collisonObject = Instantiate( m_ObstacleObject ) as GameObject;
			testgameobject		testObject	= collisonObject.GetComponent<testgameobject>();

			float		orthoCameraSize = m_Camera.orthographicSize;
			float		minSize = orthoCameraSize / 5;
			float		maxSize = orthoCameraSize / 4;

			float		size = Random.Range( minSize , maxSize );
			// With orthographicSize 6, size falls in 1.2 to 1.5; for size 1.5, valueLength = 6/3*2
			// - 3 = 1, so the vertical offset falls in -1 to 1.
			float		valueLength = orthoCameraSize / 3 * 2 - size*2;
			float		upDownValue = Random.Range( -valueLength , valueLength );

			testObject.Init( upDownValue, size );

			collisonObject.transform.position = m_Player.transform.position + Vector3.right*5;

		}

	}


	public void		PassedObstacle()
	{
		m_Score ++;

		testaudiomanager.instance.PlaySound( m_ScoreSound );
	}

	public void		PauseGame()
	{
		m_GamePaused = true;
		// A timeScale of 0 stops FixedUpdate calls while Update keeps running, so the resume
		// control stays responsive.
		Time.timeScale = 0;

		m_ResumeObject.gameObject.SetActive( true );
	}

	public void		ResumeGame()
	{
		m_GamePaused = false;
		Time.timeScale = 1;

		m_ResumeObject.gameObject.SetActive( false );
	}

	public void		SizeUp()
	{
		testaudiomanager.instance.PlaySound( m_SizeUpSound );
	}

	public void		SizeDown()
	{
		testaudiomanager.instance.PlaySound( m_SizeDownSound );
	}

	public void		SpeedUp()
	{
		testaudiomanager.instance.PlaySound( m_SpeedUpSound );
	}

	public void		SpeedDown()
	{
		testaudiomanager.instance.PlaySound( m_SpeedDownSound );
	}
}
