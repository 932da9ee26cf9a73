/*
 * On Android, gets the current Unity activity through UnityPlayer.currentActivity and calls its
 * Java ShowInterstitialAd method at Start and whenever ShowInterstitialAd is called; exceptions
 * are only logged.
 */
using System;
using UnityEngine;

public class gdt_in : MonoBehaviour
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
            mJo.Call("ShowInterstitialAd");  //进入界面显示插屏广告
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    
    public void ShowInterstitialAd()
    {
        try
        {
            // mJo stays null when Start failed, so later calls do nothing.
            if (mJo != null)    //必须要非空，保证实际的androidJava对象已经创建
            {
                mJo.Call("ShowInterstitialAd");
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
}
