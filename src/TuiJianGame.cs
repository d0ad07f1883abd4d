/*
 * Shows a randomly chosen recommended game with its icon and name, and opens its Android link on
 * click. The list is static and shared across instances. Null means not yet fetched, so the first
 * ShowTuiJianGame starts a download that calls it again when done; an empty list hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TuiJianGame : MonoBehaviour
{
	public Image gameIcon;

	public Text gameName;

	private static List<TuiJianData> tuiJianList;

	private TuiJianData currentTuiJianData;

	private static bool isCloseTuiJian;

	private void Start()
	{
		// Icon and name stay hidden until an entry is shown.
		gameIcon.gameObject.SetActive(value: false);
		gameName.transform.parent.gameObject.SetActive(value: false);
	}

	private void Update()
	{
	}

	public void ShowTuiJianGame()
	{
		if (tuiJianList == null)
		{
			StartCoroutine(LoadTuiJian());
		}
		else if (tuiJianList.Count == 0)
		{
			base.gameObject.SetActive(value: false);
		}
		else
		{
			base.gameObject.SetActive(value: true);
			gameIcon.gameObject.SetActive(value: true);
			gameName.transform.parent.gameObject.SetActive(value: true);
			currentTuiJianData = tuiJianList[CommonDefine.RandomInt(0, tuiJianList.Count - 1)];
			gameIcon.sprite = currentTuiJianData.gameIcon;
			gameName.text = currentTuiJianData.gameName + "已上线\r\n<点击下载>";
		}
	}

	/// <summary>
	/// Each CRLF-separated line holds a name, icon file, App Store link and Android link, comma
	/// separated; lines with fewer than four fields are skipped. Icons are fetched one after
	/// another from the same server folder, and an entry whose icon fails is kept without a sprite.
	/// If the list itself fails, it stays empty and later calls hide the panel.
	/// </summary>
	private IEnumerator LoadTuiJian()
	{
		WWW www = new WWW("http://loadtuijian.obmevia.example:8080/TuiJian/srx.txt");
		yield return www;
		tuiJianList = new List<TuiJianData>();
		if (www.error == null)
		{
			string[] lines = www.text.Split(new string[1] { "\r\n" }, StringSplitOptions.None);
			foreach (string line in lines)
			{
				TuiJianData tuiJianData = new TuiJianData();
				string[] fields = line.Split(',');
				if (fields.Length < 4)
				{
					continue;
				}
				tuiJianData.gameName = fields[0];
				tuiJianData.appstoreUrl = fields[2];
				tuiJianData.androidUrl = fields[3];
				// Each request is disposed before the variable is reused for the next one.
				www.Dispose();
				www = new WWW("http://loadtuijian.obmevia.example:8080/TuiJian/" + fields[1]);
				yield return www;
				if (www.error == null)
				{
					Texture2D texture = www.texture;
					tuiJianData.gameIcon = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				}
				tuiJianList.Add(tuiJianData);
			}
			ShowTuiJianGame();
		}
		www.Dispose();
	}

	public void OnTuiJianClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		Application.OpenURL(currentTuiJianData.androidUrl);
		Umeng.Analytics.Event("999");
		base.gameObject.SetActive(value: false);
	}

	public void OnCloseTuiJianClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		base.gameObject.SetActive(value: false);
	}
}
