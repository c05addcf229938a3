// Plain stand-in of the AdMob banner plug-in (an ad service, not rebuilt here): it only prints that
// the banner was hidden.
using System;

public class PRISAVEX_AdmobManager
{
    static PRISAVEX_AdmobManager instance;

    public static PRISAVEX_AdmobManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PRISAVEX_AdmobManager();
            }
            return instance;
        }
    }

    public void HideBanner()
    {
        Console.WriteLine("AdMob: banner hidden");
    }
}
