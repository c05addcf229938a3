/*
 * Captures the screen into a texture and can alpha-blend a chosen overlay at the bottom centre. It
 * saves the result as a PNG under the persistent data path and shares that file through an Android
 * ACTION_SEND intent. A lazily found or created singleton exposes these steps. CaptureScreenShot
 * must finish writing the file before ShareScreenShot sends it. The isProcessing and
 * SharingScreenShot flags each ignore repeat calls while their coroutine runs.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

/// <summary>
/// Screen shot share.
/// </summary>
public class ScreenShotShare : MonoBehaviour {

	/// <summary>
	/// OnDestroy clears this field, so the next Instance access searches for or creates a component
	/// again.
	/// </summary>
	private static ScreenShotShare instance;
	private bool isProcessing;
	private string ScreenShotPath = string.Empty;
	
	/// <summary>
	/// 배경에 합성해줄 텍스쳐
	/// </summary>
	public Texture2D[] m_MultiplyTexture;
	/// <summary>
	/// CaptureScreenShot picks this overlay from m_MultiplyTexture by its index, and Capture reads
	/// it.
	/// </summary>
	protected Texture2D m_SelectedMultiplyTexture;
	
	/// <summary>
	/// 합성한 텍스쳐
	/// </summary>
	public Texture2D m_CreatedTexture;
	
	/// <summary>
	/// URL_TEXT
	/// </summary>
	protected string m_URLText = "https://play.google.com/store/apps/details?id=com.rentanix.t100";
	
	/// <summary>
	/// 공유중인지 체크
	/// </summary>
	private bool SharingScreenShot = false;
	
	/// <summary>
	/// 인스턴스
	/// </summary>
	/// <value>The instance.</value>
	public static ScreenShotShare Instance
	{
		get
		{
			if( instance == null ){
				instance = FindObjectOfType(typeof(ScreenShotShare)) as ScreenShotShare;
			}
			if( instance == null )
			{
				// AddComponent runs Awake at once, and Awake assigns instance before Init is
				// called below.
				GameObject go = new GameObject("ScreenShotShare");
				go.AddComponent<ScreenShotShare>();
			}
			
			instance.Init();
			
			return instance;
		}
	}
		
		
	/// <summary>
	/// 초기화
	/// </summary>
	void Awake()
	{
		if( instance == null ){
			instance = this;
		}
		
		instance.Init();
	}
	
	/// <summary>
	/// 초기화
	/// </summary>
	void Init()
	{
		ScreenShotPath = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
	}
	
	void OnDestroy()
	{
		instance = null;
		m_CreatedTexture = null;
	}
	
	/// <summary>
	/// 캡쳐중인지 체크
	/// </summary>
	public bool IsProcessing
	{
		get
		{
			return isProcessing;
		}
	}
	
	/// <summary>
	/// 스크린 캡쳐 (유니티 코루틴)
	/// </summary>
	public void CaptureScreenShot(int _type)
	{
		if( isProcessing == true )	return;
		
		m_SelectedMultiplyTexture = m_MultiplyTexture[_type];		
		StartCoroutine(Capture());
	}
	
	/// <summary>
	/// 스크린 캡쳐 (코루틴 함수)
	/// </summary>
	/// <returns>The capture.</returns>
	public IEnumerator Capture()
	{	
		isProcessing = true;
		// ReadPixels needs the frame to be fully rendered, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		Texture2D screenTexture = new Texture2D(Screen.width  , Screen.height , TextureFormat.RGB24 , true);
		screenTexture.ReadPixels(new Rect( 0 , 0 , Screen.width , Screen.height ) , 0 , 0 );
		
		if( m_SelectedMultiplyTexture != null )
		{
			int width = m_SelectedMultiplyTexture.width;
			int height = m_SelectedMultiplyTexture.height;
			
			// Centres the overlay horizontally. A 1080-wide screen and a 512-wide overlay give
			// startx 540 - 256 = 284, and starty 0 anchors the overlay to the bottom row.
			int startx = screenTexture.width/2 - width/2;		// 가운데 정렬
			int starty = 0;
			
			for(int i = 0; i < width; ++i)
			{
				for(int j = 0; j < height; ++j)
				{
					// Skips overlay pixels that fall past the right or top edge of the screen
					// texture.
					if(i + startx < screenTexture.width && j + starty < screenTexture.height)
					{	
						// Blends by overlay alpha. A screen red of 0.2 under an overlay red of 1.0
						// at alpha 0.5 gives 0.2*0.5 + 1.0*0.5 = 0.6. The result is always opaque.
						Color origincolor = screenTexture.GetPixel(i + startx, j + starty);
						Color multiplycolor = m_SelectedMultiplyTexture.GetPixel(i, j);
						Color newcolor = new Color();
						
						// 텍스쳐 곱하기 (substract transparent)
						newcolor.r = origincolor.r * (1 - multiplycolor.a) + multiplycolor.r * multiplycolor.a;
						newcolor.g = origincolor.g * (1 - multiplycolor.a) + multiplycolor.g * multiplycolor.a;
						newcolor.b = origincolor.b * (1 - multiplycolor.a) + multiplycolor.b * multiplycolor.a;
						newcolor.a = 1;
						
						screenTexture.SetPixel(i + startx , j + starty , newcolor );	
					}
				}
			}
		}
		
		screenTexture.Apply();
		// Frees the previous capture before keeping the new one, so the component holds only the
		// latest texture.
		Destroy( m_CreatedTexture );
		m_CreatedTexture = screenTexture;
		
		byte[] dataToSave = screenTexture.EncodeToPNG();	
		File.WriteAllBytes(ScreenShotPath, dataToSave);
		
		// Cleared only after the PNG is written, so IsProcessing tells callers when the file is
		// ready to share.
		isProcessing = false;
	}
	
	/// <summary>
	/// 스크린 샷 공유
	/// </summary>
	public void ShareScreenShot()
	{
		if( SharingScreenShot == true )	return;
		
		 StartCoroutine(IEShareScreenShot());
	}
	
	/// <summary>
	/// ShareScreenShot Coroutine
	/// </summary>
	/// <returns>The share screen shot.</returns>
	protected IEnumerator IEShareScreenShot()
	{
		SharingScreenShot = true;
		yield return null;
		
		
		// Android JNI calls are skipped in the editor, but the sharing flag is still reset below.
		if(!Application.isEditor)
		{
			//Create intent for action send
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		
			//Create Uri file to Image
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + ScreenShotPath);
		
			//put image extra
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			
			//call startActivity of the current activity
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			// Hands the intent to Unity's current Android activity so that a sharing target can
			// open.
			currentActivity.Call("startActivity",intentObject);
		}

		SharingScreenShot = false;
	}
}
