/*
 * Syncs the serialized user data with the Google Play Games cloud slot 1 and acts as the listener
 * for the save, load and conflict callbacks. SaveState uploads the current bytes. LoadState's
 * callback merges the downloaded data into the current record, stamps the signed-in user ID and
 * reports the result to PRISAVEXGooglePlayGamesManager. Conflicts are resolved with the same
 * merge, and the merged bytes are returned as the winning state.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class PRISAVEXGooglePlayGamesCloudSave : GooglePlayGames.BasicApi.OnStateLoadedListener
{
		#region SAVE STATE

		public void SaveState()
		{
				// local slot 1
				int localSlot = 1;
				// The cast on the next line requires PlayGamesPlatform to be the active Social
				// platform; otherwise it throws InvalidCastException.
				byte[] savedData = UserDataManager.Instance.GetUserDataByteArray();
		 ((PlayGamesPlatform)Social.Active).UpdateState(localSlot, savedData, this);
		}

		public void OnStateSaved(bool _success, int _slot)
		{
		}

		#endregion

		#region LOAD STATE

		public void LoadState()
		{
				// local slot 1
				int localSlot = 1;
		((PlayGamesPlatform)Social.Active).LoadState(localSlot, this);
		}

		public void OnStateLoaded(bool _success, int _slot, byte[] _data)
		{
				if (_success) {

						// When the cloud data is missing or empty, the local record is kept, but
						// the user ID is still assigned.
						if(_data != null && _data.Length > 0)
						{
								UserDataManager.UserDataStruct downloadedUserDataStruct = UserDataManager.Instance.ConvertToUserDataStruct(_data);
								UserDataManager.UserDataStruct currentUserDataStruct = UserDataManager.Instance.GetUserDataStruct();
								UserDataManager.UserDataStruct mergedUserDataStruct = UserDataManager.Instance.MergedUserDataStruct(currentUserDataStruct, downloadedUserDataStruct);
					mergedUserDataStruct.UserID = PRISAVEXGooglePlayGamesManager.Instance.GetUserId();
								UserDataManager.Instance.SetUserDataStruct(mergedUserDataStruct);
						}
						else
						{
								UserDataManager.UserDataStruct userDataStruct = UserDataManager.Instance.GetUserDataStruct();
					userDataStruct.UserID = PRISAVEXGooglePlayGamesManager.Instance.GetUserId();
								UserDataManager.Instance.SetUserDataStruct(userDataStruct);
						}

				}
		// This runs on failure too, so the manager is told the load has finished whatever the
		// outcome.
		PRISAVEXGooglePlayGamesManager.Instance.LoadUserDataEventCalled(_success);
		}
		#endregion



		#region STATE CONFLICT
		public byte[] OnStateConflict (int _slot, byte[] _local, byte[] _server)
		{
				Debug.Log ("STATE CONFLICT CALLED: " + _slot);

				UserDataManager.UserDataStruct localUserDataStruct = UserDataManager.Instance.ConvertToUserDataStruct(_local);
				UserDataManager.UserDataStruct serverUserDataStruct = UserDataManager.Instance.ConvertToUserDataStruct(_server);
				UserDataManager.UserDataStruct finalUserDataStruct = UserDataManager.Instance.MergedUserDataStruct(localUserDataStruct, serverUserDataStruct);
				UserDataManager.Instance.SetUserDataStruct(finalUserDataStruct);
				// The merged data is stored locally first and then serialized again, so the
				// returned bytes match the local state.
				return UserDataManager.Instance.GetUserDataByteArray();
		}
		#endregion
}
