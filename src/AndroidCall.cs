/*
 * Connects Unity to the Android activity through JNI and gives ads, switch queries and purchases a
 * common entry point. Start runs AndroidSingle, which looks up the current activity once into the
 * static s_jo and fills a static table from ItemId values to pay code strings. The ad methods, the
 * coroutines and mmHandle all call static Java methods on s_jo, so they depend on that setup
 * having run. isNewDay keeps its day history in PlayerPrefs, and Update provides key shortcuts
 * that edit saved prefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public enum ItemId{
	item1,
	item2,
	item3,

}

public enum mmFunc{
	order_n,
	order_time,
	query,
	unsubscribe,
}

public class AndroidCall: MonoBehaviour {
	/// <summary>
	/// Shared by every instance and null until AndroidSingle sets it; each Java call here goes
	/// through it.
	/// </summary>
	public static AndroidJavaObject s_jo ;

	static Dictionary<ItemId, string> s_payCodes;
	public ItemId m_payCode;
	public GameObject m_target;
	public mmFunc m_mmF;
	public bool m_isNextCycle;
	public int m_count = 1;

	public static AndroidCall Instance = null;

	void Awake()
	{
		// The most recently awakened instance replaces any earlier one here.
		Instance = this;
	}
		
	void Start () {
		AndroidSingle ();

	}

	//IsNewDay
	public static bool isNewDay(){
		// Saved dates are joined with '/', so a Contains check finds today: the first call of a
		// day appends the date and returns true, and any later call that day returns false.
		if (!PlayerPrefs.GetString ("AllDay").Contains (DateTime.Now.ToLongDateString ())) {
			PlayerPrefs.SetString ("AllDay", PlayerPrefs.GetString ("AllDay") + '/' + DateTime.Now.ToLongDateString ());
			return true;
		} else
			return false;
	}

	public void AndroidSingle(){
		// Both null checks let repeated calls, such as from several instances, reuse the first
		// lookup and table.
		if (s_jo == null) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if (s_jo == null) {
				Debug.LogError ("get static object fail***");
			} else {
				Debug.Log ("jni init finish");
			}
		}
		if (s_payCodes == null) {
			s_payCodes = new Dictionary<ItemId, string> ();
			s_payCodes.Add (ItemId.item1, "PAY_CODE_ITEM_1");
			s_payCodes.Add (ItemId.item2, "PAY_CODE_ITEM_2");
			s_payCodes.Add(ItemId.item3, "PAY_CODE_ITEM_3");
			Debug.Log ("mm payCodes init finish");
		}
	}

	IEnumerator Starts(){
		// Waits 2.5 seconds before asking Java for both switches.
		yield return new WaitForSeconds (2.5f);
		s_jo.CallStatic ("getAdSwitch");
		s_jo.CallStatic ("getBlackSwitch");
	}

	//SwitchAd
	public void SwitchPay(string b){
		print ("==========+++++++++==call set ad switchUnity"+b);
	}

	public void BlackPay(string a){
	}

	//OPPOBanner closed CallBack
	public void nativeOppoBannerclose(){

	}
		
	public void retureBanner()
	{
	}

	public void StartAd(){
	}

	public void Ad_Call(){
		s_jo.CallStatic ("TableScreenAd","0");
		print ("======插屏广告");
	}

	public void AD_coins(){
		print ("=====给金币500"+PlayerPrefs.GetInt ("COINS"));
	}

	public void Ad_Video(){
		s_jo.CallStatic ("VideoAd","0");
		print ("======视频广告");
	}

	public void OnOrderSuccess(string msg){
	}


	IEnumerator Startt(){
		yield return new WaitForSeconds (2f);
		print ("get hb Switch  a============");
		s_jo.CallStatic ("getAdSwitch");
		// CallStatic<int> returns the Java method's int result.
		int mon = s_jo.CallStatic<int>("getAdSwitch1");
		print ("get ad Switch  b="+mon);
	}

	void Update(){
		// P clears all saved prefs; O adds 500 to the saved Points.
		if (Input.GetKeyDown (KeyCode.P)) {
			PlayerPrefs.DeleteAll ();
			print ("xingbuxing");
		}
		if (Input.GetKeyDown (KeyCode.O)) {
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 500);
			print ("geiqian2 "+PlayerPrefs.GetInt ("Points"));
		}
	}
		
	public void mmHandle(){
		print ("dasdas");
		// The dictionary indexer throws for a key that is missing, so AndroidSingle must have
		// filled the table first.
		string itemID = s_payCodes [m_payCode];
		print ("duanle");
		if (itemID == null || itemID == string.Empty) {
			Debug.LogError ("get item id error!!!!");
			return;
		}
		print ("dsadasdasd");
		if (m_target == null) {
			// When no callback target is set, this object's own GameObject is used.
			m_target = this.gameObject;
		}
		print ("dsadasdasd");
		String functionName = m_mmF.ToString ();
		Debug.Log ("mm function name : " + functionName + "!!!!");
		Debug.Log ("item id : " + itemID);
		Debug.Log ("callBack object name : " + m_target.name);
		Debug.Log ("buy count : " + m_count);
		// Only order_n issues a Java call; any other function value only logs.
		switch(m_mmF){
		case mmFunc.order_n:
			s_jo.CallStatic ("order_pay", itemID);
			break;
		}
	}
		
}
