using UnityEngine;
/// <summary>
/// 초기화
/// </summary>
public class InitManager : MonoBehaviour
{
    void Awake()
    {
        // GCM 매니져 초기화
        if (GCMManager.Instance == null)
        {
        }
        // 밸런스 매니져 초기화
        if (GameBalanceDataManager.Instance == null)
        {
        }
        // 유저 데이터 매니져 초기화
        if (UserDataManager.Instance == null)
        {
        }
        // 미션 데이터 매니져 초기화
        if (GameMissionDataManager.Instance == null)
        {
        }

        // 데이터 스트림 매니져 초기화
        if (DataStreamManager.Instance != null)
        {
            // Device id and app version are passed on only if the data stream manager exists.
            DataStreamManager.Instance.SetInitDataStream(SystemInfo.deviceUniqueIdentifier, Constant.AppVersionInfo);
        }
        // 언어 설정
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // Any system language other than Korean falls back to English.
            Localization.language = "Korean";
        }
        else
        {
            Localization.language = "English";
        }
    }
}
