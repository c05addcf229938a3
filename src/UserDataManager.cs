/*
 * Keeps the player's save data in one lazily created instance: jewels, scores, play and save
 * counts, user ID, sound flag, and lists of per-character and per-mission state. Scalar values are
 * held as strings passed through LoadingWindows.NextE and read back through NextD. On first access
 * it sets defaults, equips character 1, then asks PRISAVEXFileSaveLoader to load the local file;
 * the callback merges the file into memory. Saving packs everything into UserDataStruct, turns it
 * into JSON with LitJson, encodes that string with NextE and writes it as UTF-16 bytes, and
 * loading runs the same steps backwards.
 */
using UnityEngine;
using LitJson;
using SimpleJSON;
using System.Collections.Generic;
using System;

public class UserDataManager  {
	static UserDataManager instance;
	
	public static UserDataManager Instance
	{
		get{
			if(instance == null)
			{
				// instance is assigned before Initialize runs, so code reached from Initialize
				// that reads Instance gets this same object instead of building a second one.
				instance = new UserDataManager();
				instance.Initialize();
			}
			return instance;
		}
	}

	string Path = string.Empty;
	string _userID;
	/// <summary>
	/// An unset ID reads as the text "0"; a default UserDataStruct gives the same "0", and
	/// LoadDataDelegate copies the file's value in.
	/// </summary>
	public string UserID{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			_userID = appendstr;
			return;
		}
		
		get {
			if (_userID == null || _userID.Equals(string.Empty)) {
				return "0";
			}
			
			
			string tempString = LoadingWindows.NextD(_userID, Constant.DefalutAppName);
			return tempString;
		}
	}
	
	/// <summary>
	/// Unlike the other values this is a plain bool, and it defaults to true here but to false in
	/// UserDataStruct.
	/// </summary>
	bool m_SoundFlag = true;
	public bool SoundFlag{
		set {
			m_SoundFlag = value;
		}
		
		get {
			
			
			return m_SoundFlag;
		}
	}
	
	string _gameJewel;
	public int GameJewel{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			_gameJewel = appendstr;
			return;
		}
		
		get {
			if (_gameJewel == null || _gameJewel.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(_gameJewel, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_GamePlayCount;
	public int GamePlayCount{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_GamePlayCount = appendstr;
			return;
		}
		
		get {
			if (m_GamePlayCount == null || m_GamePlayCount.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_GamePlayCount, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_MaxScore;
	public int MaxScore{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MaxScore = appendstr;
			return;
		}
		
		get {
			if (m_MaxScore == null || m_MaxScore.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_MaxScore, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_TotalScore;
	public int TotalScore{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_TotalScore = appendstr;
			return;
		}
		
		get {
			if (m_TotalScore == null || m_TotalScore.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_TotalScore, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string _serverTimeToLocalTimeGap;
	/// <summary>
	/// Written only by SetServerTime and read by GetSyncServerTime; it is not in UserDataStruct, so
	/// it is never saved and reads as 0 until SetServerTime runs.
	/// </summary>
	int ServerTimeToLocalTimeGap{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			_serverTimeToLocalTimeGap = appendstr;
			return;
		}
		
		get {
			if (_serverTimeToLocalTimeGap == null || _serverTimeToLocalTimeGap.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(_serverTimeToLocalTimeGap, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	
	string m_SaveDataCount;
	public int SaveDataCount{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_SaveDataCount = appendstr;
			return;
		}
		
		get {
			if (m_SaveDataCount == null || m_SaveDataCount.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_SaveDataCount, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	
	/// <summary>
	/// Both lists hold structs, so an element read from them is a copy; a change only sticks once
	/// it is written back by index, as EquipCharacter and the Set methods do.
	/// </summary>
	public List<GameCharacterUserInfo> m_CharacterInfoList = new List<GameCharacterUserInfo>();
	public List<MissionUserInfo> m_MissionUserInfoList = new List<MissionUserInfo>();
	
	/// <summary>
	/// Mirrored in PlayerPrefs under CheckGooglePlayLoginString so it survives restarts; Initialize
	/// reads it and the two GooglePlayLogin methods write and save it.
	/// </summary>
	public int CheckGooglePlayLogin = 0;
	//1이면 체크함 0이면 체크 안함.
	string CheckGooglePlayLoginString = "GooglePlayLoginCheck";
	//로그인
	
	
	
/** 로컬 데이터 처리부 , 이걸 바탕으로 서버에서 데이터를 왔다갔다 함. **/
	void Initialize()
	{
		// These defaults are set before the load call, so they stay if the file is missing, fails
		// to load or cannot be decoded; scores and user ID are left unset and read as 0 and "0".
		GameJewel = 0;
		GamePlayCount = 0;
		SaveDataCount = 0;
		
		// Character 1 starts unlocked and equipped, so GetEquipCharacterInfo has an entry to
		// return before any file is merged.
		InitializeCharacterInfo();
		
		InitializeMissionList();
		
		// Set before LoadFromLocal here, and reused by every SaveUserData, so loading and saving
		// use the same file.
		UserSaveDataPath = "userdata.data";
		
		// The outcome arrives in LoadDataDelegate with a load state and the WWW holding the file
		// bytes.
		PRISAVEXFileSaveLoader.Instance.LoadFromLocal( UserSaveDataPath, "userdata", LoadDataDelegate );
		// A missing key gives 0, the same as a stored 0.
		if(PlayerPrefs.HasKey(CheckGooglePlayLoginString)){
			CheckGooglePlayLogin = PlayerPrefs.GetInt(CheckGooglePlayLoginString);
		}else{
			CheckGooglePlayLogin = 0;
		}
		
	}
	/// <summary>
	/// Stores 1 and calls PlayerPrefs.Save at once, so the flag is kept even if the app stops
	/// before any later save.
	/// </summary>
	public void GooglePlayLoginFailed( )
	{
		CheckGooglePlayLogin = 1;
		PlayerPrefs.SetInt(CheckGooglePlayLoginString,CheckGooglePlayLogin);	
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Stores 0 the same way, clearing the flag on disk.
	/// </summary>
	public void GooglePlayLoginSuccess( )
	{
		CheckGooglePlayLogin = 0;
		PlayerPrefs.SetInt(CheckGooglePlayLoginString,CheckGooglePlayLogin);	
		PlayerPrefs.Save();
	}
	
	string UserSaveDataPath = string.Empty;
	/// <summary>
	/// Only LOAD_STATE_LOADED changes anything; both failure states leave the defaults from
	/// Initialize in place.
	/// </summary>
	public void LoadDataDelegate( string _name, int _state, WWW _www )
	{
		if(_state== PRISAVEXFileSaveLoader.LOAD_STATE_LOADED)
		{	
			byte[] value = _www.bytes;
			UserDataStruct loadData = ConvertToUserDataStruct(value);
			// A damaged or empty file gives a default struct with no lists; the defaults from
			// Initialize stay then, the sound on included.
			if(loadData.m_CharacterInfoList == null)
			{
				return;
			}
			// The in-memory defaults are the base, so the merge takes scores, play count and
			// unlocked progress from the file; jewels, the user ID, the save count and the sound
			// flag are then taken from the file too.
			UserDataStruct mergedData = MergedUserDataStruct(GetUserDataStruct(), loadData);
			mergedData.UserID = loadData.UserID;
			mergedData.GameJewel = loadData.GameJewel;
			mergedData.SaveDataCount = loadData.SaveDataCount;
			mergedData.SoundFlag = loadData.SoundFlag;
			// SetUserDataStruct copies both lists with the List copy constructor, which needs them
			// non-null; the merge always creates them when missing, so that holds here.
			SetUserDataStruct(mergedData);
		}else if(_state== PRISAVEXFileSaveLoader.LOAD_STATE_LOADFAILED)
		{		
		}else if( _state== PRISAVEXFileSaveLoader.LOAD_STATE_LOADFAILED_NOFILE)
		{	
		}
		
		return;		
	}
	
	
	public void ClearAllList()
	{
		
	}
	
	
	/// <summary>
	/// Expects JSON whose "ServerTime" field holds integer seconds on the same Unix-epoch UTC scale
	/// as the local clock below. Example: ServerTime 1000100 while local seconds are 1000000 stores
	/// a gap of 100. Null or empty input returns with the gap unchanged, and a non-integer field
	/// makes int.Parse throw.
	/// </summary>
	public void SetServerTime( string jsonString )
	{
		if( jsonString == null || jsonString.Equals(string.Empty) )
		{
			return;
		}
		
		JSONNode node = JSON.Parse( jsonString );
		string serverTimeString = (string)node["ServerTime"];
		int serverTime = int.Parse(serverTimeString);
		
		System.DateTime Ctime;
		System.DateTime Btime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		int curTime;
		
		Ctime = System.DateTime.UtcNow;
		curTime = (int)((Ctime - Btime).TotalSeconds);
		ServerTimeToLocalTimeGap = serverTime-curTime;		
	}
	
	/// <summary>
	/// Adds the stored gap to the local Unix seconds; with a gap of 100 and local 1000050 it
	/// returns 1000150, and before SetServerTime has run it is just the local time.
	/// </summary>
	public int GetSyncServerTime()
	{
		System.DateTime Ctime;
		System.DateTime Btime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		int curTime;		
	    Ctime = System.DateTime.UtcNow;
		curTime = (int)((Ctime - Btime).TotalSeconds);
		
		int curServerTime = curTime + ServerTimeToLocalTimeGap;
		return curServerTime;
	}
	
	public void SetGainJewel( int gainCount)
	{
		// Each += reads the decoded value, adds, and stores a freshly encoded string.
		GameJewel+=gainCount;
	}
	
	//조각을 구입했을 때 전체 조각수에만 추가됨.
	public void SetPurchaseJewel( int purchaseCount )
	{
		int gainCount = purchaseCount;		
		
		GameJewel+= gainCount;
	}
	
	/// <summary>
	/// Returns 1 and deducts only when the balance covers the cost, otherwise returns 0 and leaves
	/// the balance; e.g. balance 5 and spend 7 gives 0 with 5 kept, and spend 5 gives 1 with 0
	/// left.
	/// </summary>
	public int SetSpendJewel( int spendCount )
	{
		int nResult=0;
		if( GameJewel >= spendCount )
		{
			GameJewel-= spendCount;
			nResult=1;
		}
		else
		{
			nResult = 0;
		}
		
		return nResult;
	}
	
	public int GetGameJewel(){return GameJewel;}
	
	
	
	//캐릭터 초기화.
	public void InitializeCharacterInfo()
	{ 
		if(m_CharacterInfoList==null){
			m_CharacterInfoList= new List<GameCharacterUserInfo>();	
		}

		GameCharacterUserInfo tempCharacterInfo = new GameCharacterUserInfo();
		tempCharacterInfo.Index = 1;
		tempCharacterInfo.Equip = true;
		tempCharacterInfo.Unlocked = true;
		// Goes through SetCharacterUserInfo, so calling this again replaces the index 1 entry
		// instead of adding a second one.
		SetCharacterUserInfo(tempCharacterInfo);
	}
	
	/// <summary>
	/// Upsert keyed on Index: the first entry with the same Index is replaced, otherwise the data
	/// is appended, so writes made only through here keep one entry per index.
	/// </summary>
	public void SetCharacterUserInfo( GameCharacterUserInfo _data  )
	{
		for(int i=0;i<m_CharacterInfoList.Count;i++){
			if(m_CharacterInfoList[i].Index == _data.Index){
				m_CharacterInfoList[i]= _data;
				return;
			}
		}
		m_CharacterInfoList.Add (_data);
			
	}
	
	/// <summary>
	/// A lookup never fails: an unknown index gets a locked, unequipped entry that is added to the
	/// list and is therefore written by the next save.
	/// </summary>
	public GameCharacterUserInfo GetCharacterInfo( int _index  )
	{
		for(int i=0;i<m_CharacterInfoList.Count;i++){
			GameCharacterUserInfo info = m_CharacterInfoList[i];
			if(info.Index == _index){
				return info;
			}			
		}
		
		GameCharacterUserInfo tempCharacterInfo = new GameCharacterUserInfo();
		tempCharacterInfo.Index = _index;
		tempCharacterInfo.Unlocked = false;
		tempCharacterInfo.Equip = false;
		SetCharacterUserInfo(tempCharacterInfo);
		
		
		return tempCharacterInfo;
	}
	
	
	/// <summary>
	/// Returns the first equipped entry in list order; with none equipped it logs and falls back to
	/// element 0, and with an empty list that index throws ArgumentOutOfRangeException.
	/// </summary>
	public GameCharacterUserInfo GetEquipCharacterInfo(  )
	{
		for(int i=0;i<m_CharacterInfoList.Count;i++){
			GameCharacterUserInfo info = m_CharacterInfoList[i];
			
			if(info.Equip == true){ 
				return info;
			}			
		}
		Debug.Log("NO EQUIP DATA FOUND");
		return m_CharacterInfoList[0];
	}
	
	/// <summary>
	/// Only _data.Index is used; the Equip and Unlocked values passed in are ignored. Every entry
	/// is rewritten so that only the matching index is equipped, and an index not in the list
	/// leaves none equipped.
	/// </summary>
	public void EquipCharacter( GameCharacterUserInfo _data )
	{
		for(int i=0;i<m_CharacterInfoList.Count;i++){
			GameCharacterUserInfo info = m_CharacterInfoList[i];
			
			if(info.Index == _data.Index){		
				info.Equip = true;
			}else{
				info.Equip = false;
			}
			// The write-back is needed because info is a copy of the struct held in the list.
			m_CharacterInfoList[i]=info;
		}
		
		return ;
	}
	
	/// <summary>
	/// Same as the overload above, keyed directly by index.
	/// </summary>
	public void EquipCharacter( int _index  )
	{
		for(int i=0;i<m_CharacterInfoList.Count;i++){
			GameCharacterUserInfo info = m_CharacterInfoList[i];
			
			if(info.Index == _index){		
				info.Equip = true;
			}else{
				info.Equip = false;
			}
			
			m_CharacterInfoList[i]= info;
		}
		
		return ;
	}
	
	
/**여기까지가 캐릭터 처리 부분***********************/

	//미션을 전부 초기화함.
	public void InitializeMissionList()
	{
		// Replaces the list object rather than clearing it, so a reference taken earlier, such as
		// one held in a UserDataStruct, keeps its entries.
		m_MissionUserInfoList = new List<MissionUserInfo>();
			
	}
	
	public void SetMissionInfo( MissionUserInfo _data  )
	{
		for(int i=0;i<m_MissionUserInfoList.Count;i++){
			if(m_MissionUserInfoList[i].Index == _data.Index){
				m_MissionUserInfoList[i]= _data;
				return;
			}
		}
		m_MissionUserInfoList.Add (_data);
			
	}
	
	/// <summary>
	/// An unknown index is added as locked with count 0 and returned, so reading progress also
	/// records an entry.
	/// </summary>
	public MissionUserInfo GetMissionUserInfo( int _index  )
	{
		for(int i=0;i<m_MissionUserInfoList.Count;i++){
			MissionUserInfo info = m_MissionUserInfoList[i];
			if(info.Index == _index){
				return info;
			}			
		}
		
		MissionUserInfo tempMissionData = new MissionUserInfo();
		tempMissionData.Index = _index;
		tempMissionData.Unlocked = false;
		tempMissionData.CurCount = 0f;
		SetMissionInfo(tempMissionData);
		
		
		return tempMissionData;
	}
	
	//데이터 저장.
	public void SaveUserData( )
	{
		// Raised before packing, so the file holds the count including this save; e.g. 4 becomes 5
		// and 5 is written.
		SaveDataCount++;
		byte[] binaryRawFile = GetUserDataByteArray( );
		int result = PRISAVEXFileSaveLoader.Instance.SaveToLocal( 1, UserSaveDataPath, "userdata" , binaryRawFile );	
		
		// After the local write, the Google Play Games manager is asked to save too.
		PRISAVEXGooglePlayGamesManager.Instance.SaveUserData();
	}
	
/////////직렬화와 관련된 부분 구조체와 별 다를게 없으나 이렇게 해주지 않으면 리스트도 직렬화 되지 않는 문제점을 해결해줌.
	
	public UserDataManager.UserDataStruct GetUserDataStruct(){
		// Each value goes from the manager's getter into the struct's setter, so it is decoded and
		// encoded again with the same key.
		UserDataManager.UserDataStruct userDataStruct = new UserDataManager.UserDataStruct();	
		userDataStruct.UserID = UserID;
		userDataStruct.SoundFlag = SoundFlag;
		userDataStruct.GameJewel = GameJewel;
		userDataStruct.GamePlayCount = GamePlayCount;
		userDataStruct.MaxScore = MaxScore;
		userDataStruct.TotalScore = TotalScore;
		userDataStruct.SaveDataCount = SaveDataCount;		
		

			// The lists are copied, and since their elements are structs, later changes to the
			// manager's lists do not reach this snapshot.
			userDataStruct.m_CharacterInfoList = new List<GameCharacterUserInfo>(m_CharacterInfoList);

			userDataStruct.m_MissionUserInfoList = new List<MissionUserInfo>(m_MissionUserInfoList);
		
		return userDataStruct;
		
	}
	public byte[] GetUserDataByteArray(){

		// JsonMapper writes the struct's public properties and fields, so the JSON holds the
		// decoded values; the whole JSON string is then encoded once with NextE.
		string jsonString = JsonMapper.ToJson(GetUserDataStruct());
		string appendString = LoadingWindows.NextE(jsonString, Constant.DefalutAppName);
		// Encoding.Unicode is UTF-16 little endian, the same encoding ConvertToUserDataStruct
		// decodes with.
		byte[] binaryRawFile= System.Text.Encoding.Unicode.GetBytes( appendString);
		return binaryRawFile;
		
	}
	
	//Users 
	public void SetUserDataStruct(UserDataManager.UserDataStruct userDataStruct){
		
		UserID = userDataStruct.UserID;
		SoundFlag = userDataStruct.SoundFlag;
		GameJewel = userDataStruct.GameJewel;
		GamePlayCount = userDataStruct.GamePlayCount;
		MaxScore = userDataStruct.MaxScore;
		TotalScore = userDataStruct.TotalScore;
		SaveDataCount = userDataStruct.SaveDataCount;		
		
		{
			// Both source lists must be non-null, because the List copy constructor throws
			// ArgumentNullException on null.
			m_CharacterInfoList = new List<GameCharacterUserInfo>(userDataStruct.m_CharacterInfoList);
		}
		
		{
			m_MissionUserInfoList = new List<MissionUserInfo>(userDataStruct.m_MissionUserInfoList);
		
			if(m_MissionUserInfoList==null){
				InitializeMissionList();
			}
		}
		
	}
	
	
	/// <summary>
	/// Reverses GetUserDataByteArray: UTF-16 bytes to string, NextD with the same key, then LitJson
	/// into a UserDataStruct. Null or empty bytes and any JsonException give a default struct with
	/// null lists whose values read as 0, "0" and false; other exception types are not caught here.
	/// </summary>
	public UserDataStruct ConvertToUserDataStruct(byte[] _bytes) {
		//데이터가 없으면 고려하지 않음
		if (_bytes != null && _bytes.Length != 0) {
			try {
					string tempVal = System.Text.Encoding.Unicode.GetString(_bytes);
					string val = LoadingWindows.NextD(tempVal, Constant.DefalutAppName);
					//convert to original string
					return JsonMapper.ToObject<UserDataStruct>(val);					
				

			} catch (JsonException e) {
				Debug.Log("Error setting data: " + e);
			}
		}		
		return new UserDataStruct ();
	}
		
	/// <summary>
	/// Carries the same values as the manager, plus both lists, in a form LitJson can map; its
	/// setters encode the same way, so a struct filled from JSON again holds encoded strings.
	/// </summary>
	public struct UserDataStruct
	{
		string _userID;
		public string UserID{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				_userID = appendstr;
				return;
			}
			
			get {
				if (_userID == null || _userID.Equals(string.Empty)) {
					return "0";
				}
				
				
				string tempString = LoadingWindows.NextD(_userID, Constant.DefalutAppName);
				return tempString;
			}
		}
		
		/// <summary>
		/// Defaults to false, so a default struct reads as sound off.
		/// </summary>
		bool m_SoundFlag;
		public bool SoundFlag{
			set {
				m_SoundFlag = value;
			}
			
			get {
				
				
				return m_SoundFlag;
			}
		}
		
		string _gameJewel;
		public int GameJewel{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				_gameJewel = appendstr;
				return;
			}
			
			get {
				if (_gameJewel == null || _gameJewel.Equals(string.Empty)) {
					return 0;
				}
				
				
				string tempString = LoadingWindows.NextD(_gameJewel, Constant.DefalutAppName);
				int nResult = int.Parse(tempString);
				return nResult;
			}
		}
		
		string m_GamePlayCount;
		public int GamePlayCount{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				m_GamePlayCount = appendstr;
				return;
			}
			
			get {
				if (m_GamePlayCount == null || m_GamePlayCount.Equals(string.Empty)) {
					return 0;
				}
				
				
				string tempString = LoadingWindows.NextD(m_GamePlayCount, Constant.DefalutAppName);
				int nResult = int.Parse(tempString);
				return nResult;
			}
		}
		
		string m_MaxScore;
		public int MaxScore{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				m_MaxScore = appendstr;
				return;
			}
			
			get {
				if (m_MaxScore == null || m_MaxScore.Equals(string.Empty)) {
					return 0;
				}
				
				
				string tempString = LoadingWindows.NextD(m_MaxScore, Constant.DefalutAppName);
				int nResult = int.Parse(tempString);
				return nResult;
			}
		}
		
		string m_TotalScore;
		public int TotalScore{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				m_TotalScore = appendstr;
				return;
			}
			
			get {
				if (m_TotalScore == null || m_TotalScore.Equals(string.Empty)) {
					return 0;
				}
				
				
				string tempString = LoadingWindows.NextD(m_TotalScore, Constant.DefalutAppName);
				int nResult = int.Parse(tempString);
				return nResult;
			}
		}
		
		string m_SaveDataCount;
		public int SaveDataCount{
			set {
				string curValue = value.ToString();
				string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
				m_SaveDataCount = appendstr;
				return;
			}
			
			get {
				if (m_SaveDataCount == null || m_SaveDataCount.Equals(string.Empty)) {
					return 0;
				}
				
				
				string tempString = LoadingWindows.NextD(m_SaveDataCount, Constant.DefalutAppName);
				int nResult = int.Parse(tempString);
				return nResult;
			}
		}
		
		
		
		/// <summary>
		/// Null in a default struct; LoadDataDelegate and MergedUserDataStruct check for that.
		/// </summary>
		public List<GameCharacterUserInfo> m_CharacterInfoList;
		public List<MissionUserInfo> m_MissionUserInfoList;

	}
	
	//스트럭처 위에서 덮어씌우기
	//두개 모두 GetUserDataStruct( ) 상태,
	//SetUserDataStruct 넣기 전 상태 
	public UserDataManager.UserDataStruct MergedUserDataStruct(UserDataManager.UserDataStruct _data1, UserDataManager.UserDataStruct _data2)
	{
		// Copying _data1 copies its list references, not the lists, so the edits below also change
		// _data1's lists; LoadDataDelegate passes a fresh snapshot from GetUserDataStruct, so the
		// manager's own lists change only in SetUserDataStruct.
		UserDataManager.UserDataStruct userDataStruct = _data1;
		//최고기록이 낮으면 하이점수를 덮어씀
		if( userDataStruct.MaxScore < _data2.MaxScore )
			userDataStruct.MaxScore = _data2.MaxScore;
		// Each counter keeps the larger value; e.g. MaxScore 120 in memory and 300 in the file
		// gives 300, while 80 in the file keeps 120.
		if( userDataStruct.TotalScore < _data2.TotalScore )
			userDataStruct.TotalScore = _data2.TotalScore;
		if( userDataStruct.GamePlayCount < _data2.GamePlayCount )
			userDataStruct.GamePlayCount = _data2.GamePlayCount;	
		
		//캐릭터 리스트 덮어씌우기
		if(userDataStruct.m_CharacterInfoList == null){
			userDataStruct.m_CharacterInfoList= new List<GameCharacterUserInfo>();	
		}
			
		// A file entry with the same Index replaces the memory entry only if it is unlocked.
		// Example: memory has index 1 unlocked and equipped, and the file has index 1 unlocked but
		// unequipped plus index 3 unlocked and equipped; index 1 is replaced, taking Equip false,
		// and index 3 is appended.
		for(int i=0;_data2.m_CharacterInfoList != null && i<_data2.m_CharacterInfoList.Count;i++){
			GameCharacterUserInfo info = _data2.m_CharacterInfoList[i];
			
			bool isFind=false;
			for(int j=0;j<userDataStruct.m_CharacterInfoList.Count;j++){
				GameCharacterUserInfo findElement = userDataStruct.m_CharacterInfoList[j];
				
				if(findElement.Index == info.Index){
				
					isFind = true;
					if(info.Unlocked == true){
						findElement = info;
						userDataStruct.m_CharacterInfoList[j]= findElement;
					}
					// Stops at the first matching Index, so a later duplicate in the list is never
					// compared.
					break;
				}				
			}
			
			
			//패치시 리스트가 추가됐을 경우 이전데이터에서는 이부분이 리스트 기본값인 안얻어진 상태이므로 추가해준다
			if(isFind == false){
				// File entries whose index is missing from memory are added whether locked or not.
				userDataStruct.m_CharacterInfoList.Add( info );
			}
		
		}
		
		//미션 리스트 덮어씌우기
		if( userDataStruct.m_MissionUserInfoList == null )
		{
			userDataStruct.m_MissionUserInfoList = new List<MissionUserInfo>();
		}
		
		// A file mission replaces the memory one when it is unlocked or has a higher CurCount;
		// e.g. memory CurCount 5 with the file at 3 and locked keeps 5, while the file at 8 takes
		// the whole file entry, unlocked flag included.
		for( int i=0;_data2.m_MissionUserInfoList != null && i< _data2.m_MissionUserInfoList.Count ;i++ ) 
		{
			MissionUserInfo tempMissionInfo = _data2.m_MissionUserInfoList[i];
			bool isFind=false;
			for(int j=0;j< userDataStruct.m_MissionUserInfoList.Count;j++){
				MissionUserInfo info = userDataStruct.m_MissionUserInfoList[j];
				if( info.Index == tempMissionInfo.Index )//저장된게 있는 경우
				{
					isFind = true;
					
					if( tempMissionInfo.Unlocked == true || tempMissionInfo.CurCount > info.CurCount )
					{
						info = tempMissionInfo;
						userDataStruct.m_MissionUserInfoList[j] = info;
					}
					break;
				}
			}
			
			if( isFind == false )//저장된게 없는 경우
			{
				userDataStruct.m_MissionUserInfoList.Add( tempMissionInfo );
			}
		}
		
		return userDataStruct;
	}
	////////////////
	
}
