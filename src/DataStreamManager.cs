/// <summary>
/// Keeps the device id and app version that InitManager hands over at start.
/// </summary>
public class DataStreamManager
{
	static DataStreamManager instance;

	public static DataStreamManager Instance
	{
		get{
			if(instance == null)
			{
				instance = new DataStreamManager();
			}
			return instance;
		}
	}

	string m_DeviceId = string.Empty;
	string m_Version = string.Empty;

	public void SetInitDataStream( string _deviceId, string _version )
	{
		m_DeviceId = _deviceId;
		m_Version = _version;
	}
}
