using UnityEngine;

/// <summary>
/// What the game knows about the device and the build. RootInit.Awake fills PACKAGE_NAME and
/// LANGUAGE; CLOUD_ID stays empty until MyGameCenter.Login signs in.
/// </summary>
public class MyDeviceInfo
{
    public static string PACKAGE_NAME = "";
    public static string VERSION_CODE = "1";
    public static string LANGUAGE = "";
    public static string ANDROID_VERSION = "";
    public static string TEL = "";
    public static string CLOUD_ID = "";

    // Passed to the Android share and e-mail calls.
    public static string URL_ANDROID = "https://www.example.com/excalibur/android";
    public static string URL_MOREGAME_ANDROID = "https://www.example.com/moregames/android";

    /// <summary>
    /// A new gift-box id: 21 random upper-case letters.
    /// </summary>
    public static string MAKE_GIFT_ID()
    {
        System.Text.StringBuilder tId = new System.Text.StringBuilder();
        for (int i = 0; i < 21; i++)
        {
            tId.Append((char)('A' + Random.Range(0, 26)));
        }
        return tId.ToString();
    }
}
