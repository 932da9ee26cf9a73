/*
 * Caches the current Unity activity in Start and calls its Java ShowWallAd method when ShowWallAd
 * is invoked.
 */
using System;
using UnityEngine;

public class gdt_wall : MonoBehaviour
{
    private AndroidJavaClass mJc;
    private AndroidJavaObject mJo;
   
    // Use this for initialization
    void Start()
    {
        try
        {
            //初始化对象
            mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mJo = mJc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    
    public void ShowWallAd()
    {
        if (mJo != null)    //必须要非空，保证实际的androidJava对象已经创建
        {
            // This call is not wrapped in try, so any exception from the Java side reaches the
            // caller.
            mJo.Call("ShowWallAd");
        }
    }
}
