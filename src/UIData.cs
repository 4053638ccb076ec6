/*
 * Persistent bridge to the Android activity: the first instance survives scene loads, caches the
 * activity in static s_jo, and each public call forwards to a static Java method by name. It also
 * keeps a pay switch value, a once-per-day check in PlayerPrefs and a percentage roll.
 */
using UnityEngine;
using System;

public class UIData : MonoBehaviour
{
    public int Switch;
    public static AndroidJavaObject s_jo;

    public static UIData _Instance = null;
	private void Awake()
	{
		if(_Instance == null)//如果实例为空
		{
			DontDestroyOnLoad (gameObject);//当前这个instance做为全局脚本使用，切换scene时不会摧毁
			_Instance = this;//把这一个instance指定为全局的instance,后面再产生的instance都会被摧毁
		}
		else if (_Instance != this)		
		{
			
			Destroy(gameObject);		
		}
        // This runs even on a duplicate, but s_jo is static, so the activity is fetched again only
        // while s_jo is still null.
        AndroidSingle();
        print("awake");
    }
    #region 安卓代码

    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            // UnityPlayer.currentActivity is the standard Unity route to the running Android
            // activity.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");   //如果报错，说明获取对象为空
                return;
            }

            Debug.Log("jni init finish");
        }
    }

    public void ShowAd()
    {
        Debug.Log("开始调用安卓");

        // Integer Range excludes the upper bound, so a is 1 to 10 and the ad call happens for 8 of
        // the 10 values.
        int a = UnityEngine.Random.Range(1,11);
        if(a<=8)
            s_jo.CallStatic("showAdInGame");
        Debug.Log("显示广告0");
    }
    public void ShowAdXX()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("showVideoInGame");
        Debug.Log("显示广告1");
    }
    public void ShowAdZS()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("exitGame", "2");
        Debug.Log("显示广告2");
    }
    public void ShowAdBN()
    {
        Debug.Log("开始调用安卓");
        if (s_jo != null)
            s_jo.CallStatic("showBannerInGame");
        Debug.Log("显示广告3");
    }
    public void hideAdBN()
    {

        Debug.Log("开始调用安卓");
        if (s_jo != null)
            s_jo.CallStatic("hideBannerInGame");
        Debug.Log("显示广告4");
    }
    public void SwitchPay(string b)
    {
        // b must be an integer string; int.Parse throws FormatException otherwise.
        this.Switch = int.Parse(b);
        Debug.Log("==========java调用Unity+++++++++==call set ad switchUnity" + b);
    }
    /// <summary>
    /// Unity调用Java
    /// </summary>
    public void UnityStar()
    {
        s_jo.CallStatic("JavaStar");
        Debug.Log("==========调用java+++++++++==JavaStar");

    }
    /// <summary>
    /// 显示支付
    /// </summary>
    /// <param name="pid"></param>
    public void buyshow(string pid)
    {
            s_jo.CallStatic("startbuy", pid);
    }
    /// <summary>
    /// 判断是否是今天
    /// </summary>
    /// <returns></returns>
    public static bool isNewDay()
    {
        // AllDay accumulates dates separated by "/"; the first call on a new date appends it and
        // returns true, and later calls that day return false.
        if (PlayerPrefs.GetString("AllDay").Contains(System.DateTime.Now.ToLongDateString()))
        {
            return false;
        }
        else
        {
            PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay") + '/' + System.DateTime.Now.ToLongDateString());
            return true;
        }
    }
    public void QuitGame()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("QuitGame");
        Debug.Log("退出游戏");
    }
    #endregion

    void Update()
    {
    }

    /// <summary>
    /// Probability 概率从1 到 100
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool Probability(int id)
    {
        int rd;
        // rd is 1 to 100 and the test is strict, so id 30 succeeds for 29 of the 100 values.
        rd=UnityEngine.Random.Range(1, 101);
        if (rd < id)
        {
            return true;
        }
        return false;
    }

    public void buysuccess(string pid)
    {
    }
}
