/*
 * Shows a countdown label: SetTime positions it and refreshes the text every second until the
 * seconds part goes negative or HideTextTime cancels the repeat.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DialogTime : MonoSingleton<DialogTime> {
	public Text textTime;
	public GameObject panelTextTime;
	private DateTime timeEnd;
	System.TimeSpan difference;

	public void SetTime(DateTime time ,Vector3 position)
	{
		timeEnd = time;
		gameObject.transform.position = position;
		//khoi tao
		InvokeRepeating ("ShowTextTime", 0f,1f);
	}
	void ShowTextTime()
	{
		panelTextTime.SetActive (true);
		difference = timeEnd.Subtract(DateTime.Now);
		int hour = difference.Hours ;
		int minutes = difference.Minutes;
		int secs=difference.Seconds;
		// Only the two largest units are shown, e.g. 1h 5m 30s left reads "1h 5m" and 5m 30s reads
		// "5m 30s".
		if (hour == 0) 
		{
			if (minutes == 0) 
			{
				textTime.text = "" + secs + "s";
			} 
			else 
			{
				textTime.text = minutes + "m " + secs + "s";
			}
		} 
		else 
		{
			textTime.text = "" + hour + "h " + minutes + "m";
		}
		if (secs < 0) {
			HideTextTime ();
			CancelInvoke ();
		}
	}
	public void HideTextTime()
	{
		panelTextTime.SetActive (false);
		//huy
		CancelInvoke ();
	}
}
