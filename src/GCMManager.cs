/// <summary>
/// Push (GCM) manager; InitManager only makes sure it exists.
/// </summary>
public class GCMManager
{
	static GCMManager instance;

	public static GCMManager Instance
	{
		get{
			if(instance == null)
			{
				instance = new GCMManager();
			}
			return instance;
		}
	}
}
