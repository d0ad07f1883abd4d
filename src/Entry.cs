/*
 * Draws three stacked buttons, each 500 by 100 pixels at x 150 and y 100, 300 and 500, that load
 * the analytics, push and social demo scenes by name.
 */
using UnityEngine;

public class Entry : MonoBehaviour
{
	private void OnGUI()
	{
		if (GUI.Button(new Rect(150f, 100f, 500f, 100f), "AnalyticsEntry"))
		{
			Application.LoadLevel("AnalyticsEntry");
		}
		if (GUI.Button(new Rect(150f, 300f, 500f, 100f), "Push"))
		{
			Application.LoadLevel("PushDemo");
		}
		if (GUI.Button(new Rect(150f, 500f, 500f, 100f), "Social"))
		{
			Application.LoadLevel("SocialDemo");
		}
	}
}
