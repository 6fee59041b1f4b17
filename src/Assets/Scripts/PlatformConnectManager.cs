/*
 * Bridges the game to the Android activity. Pay passes a product code to the activity's pay
 * method, and the result comes back as a numeric string through SDKPayCB, which forwards it to
 * whichever PayCB was last assigned. The object survives scene loads and is found lazily through
 * Instance. The Escape key calls the activity's exitGame, and CloseVoice and EnableVoice forward
 * to callbacks set by the sound script.
 */
using UnityEngine;
using System;

public class PlatformConnectManager : MonoBehaviour {
    public enum PayResult
    {
        None = 0,
        Success = 1,
        Failure = 2,
        Cancel = 3
    }

    
    public Action<PayResult> PayCB = null;
    public Action CloseVoiceCB = null;
    public Action EnableVoiceCB = null;

    static PlatformConnectManager mInstance;
    public static PlatformConnectManager Instance
    {
        get
        {
            if (null == mInstance)
            {
                mInstance = FindObjectOfType(typeof(PlatformConnectManager)) as PlatformConnectManager;
            }
            return mInstance;
        }
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("exitGame");
        }
    }

    public void Pay(string code)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("pay", code);
    }

    /// <summary>
    /// state must parse as an int; for example "1" becomes Success. A non-numeric string makes
    /// int.Parse throw.
    /// </summary>
    public void SDKPayCB(string state)
    {
        if(null != PayCB) PayCB((PayResult)int.Parse(state));
    }

    public void CloseVoice()
    {
        if( null != CloseVoiceCB )
            CloseVoiceCB();
    }

    public void EnableVoice()
    {
        if( null != EnableVoiceCB )
            EnableVoiceCB();
    }
}
