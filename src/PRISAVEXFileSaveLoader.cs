using UnityEngine;
using System.IO;

/// <summary>
/// Reads and writes the save files under Application.persistentDataPath. A load calls back at once.
/// </summary>
public class PRISAVEXFileSaveLoader
{
	public const int LOAD_STATE_LOADED = 1;
	public const int LOAD_STATE_LOADFAILED = 2;
	public const int LOAD_STATE_LOADFAILED_NOFILE = 3;

	public delegate void LoadCallback( string _name, int _state, WWW _www );

	static PRISAVEXFileSaveLoader instance;

	public static PRISAVEXFileSaveLoader Instance
	{
		get{
			if(instance == null)
			{
				instance = new PRISAVEXFileSaveLoader();
			}
			return instance;
		}
	}

	public void LoadFromLocal( string _path, string _name, LoadCallback _callback )
	{
		string fullPath = Path.Combine(Application.persistentDataPath, _path);
		// 파일이 없으면 WWW 없이 바로 알려줌
		if(!File.Exists(fullPath))
		{
			_callback(_name, LOAD_STATE_LOADFAILED_NOFILE, null);
			return;
		}

		WWW www = null;
		int state = LOAD_STATE_LOADFAILED;
		try{
			www = new WWW("file://" + fullPath);
			if(string.IsNullOrEmpty(www.error) && www.bytes != null)
			{
				state = LOAD_STATE_LOADED;
			}
		}catch(System.Exception e){
			Debug.Log("LOAD FAILED: " + _path + " " + e.Message);
		}
		_callback(_name, state, www);
	}

	/// <summary>
	/// Returns 1 when the file is written, 0 when the write throws. _slot is not used for local files.
	/// </summary>
	public int SaveToLocal( int _slot, string _path, string _name, byte[] _bytes )
	{
		try{
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, _path), _bytes);
			return 1;
		}catch(System.Exception e){
			Debug.Log("SAVE FAILED: " + _name + " " + e.Message);
			return 0;
		}
	}
}
