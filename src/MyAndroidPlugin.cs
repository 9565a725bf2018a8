/*
 * Lazily creates one component on a new GameObject named MyAndroidPlugin. During Init it caches
 * the current Android activity, and later it forwards string calls to Java methods on that
 * activity. Its private single-string methods log or store values passed to them by name, such as
 * the Android version written to MyDeviceInfo.
 */
using UnityEngine;

public class MyAndroidPlugin : MonoBehaviour
{
    private static MyAndroidPlugin _instance;
    AndroidJavaObject curActivity;

    public System.IntPtr cls_Activity = System.IntPtr.Zero;
    public System.IntPtr fid_Activity = System.IntPtr.Zero;
    public System.IntPtr obj_Activity = System.IntPtr.Zero;

    public System.IntPtr cls_helloWorldJava = System.IntPtr.Zero;
    public System.IntPtr helloWorldJava_constructor = System.IntPtr.Zero;


    public static MyAndroidPlugin GetInstance()
    {
        // Unity's overloaded null check also treats a destroyed component as null, so in that case
        // a new object and component are built and Init fetches the activity again.
        if (_instance == null)
        {
            _instance = new GameObject("MyAndroidPlugin").AddComponent<MyAndroidPlugin>();
            _instance.Init();
        }

        return _instance;
    }

    void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityJcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            curActivity = unityJcls.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public void CallJavaFunc(string nStrFuncName, string nStrArg)
    {
        // Does nothing off Android. On Android it calls the named Java instance method on the
        // activity with one string argument.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (curActivity == null)
            {
                Debug.Log("################### Android Manager NULL!!!! ###################");
                return;
            }


            Debug.Log("################### AndroidManager Call Activitiy : ###################" + curActivity.ToString());
            curActivity.Call(nStrFuncName, nStrArg);
        }
    }

    void SetJavaLog(string strJavaLog)
    {
        Debug.Log("Call Unity From Android Library");
    }

    void GetAndroidVersion(string nVersion)
    {
        DEF.DEBUG(" ############ CALL FROM ANDROID ############ " + nVersion);
        MyDeviceInfo.ANDROID_VERSION = nVersion;
    }

    public void ResultFromAndroid(string nMessage)
    {
        Debug.Log("Unity Answer : " + nMessage);

    }

}
