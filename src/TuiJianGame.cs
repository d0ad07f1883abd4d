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

	private IEnumerator LoadTuiJian()
	{
		WWW www = new WWW("http://loadtuijian.obmevia.example:8080/TuiJian/srx.txt");
		yield return www;
		tuiJianList = new List<TuiJianData>();
		if (www.error == null)
		{
			string[] array = new List<string>(www.text.Split(new string[1] { "\r\n" }, StringSplitOptions.None)).ToArray();
			foreach (string obj in array)
			{
				TuiJianData tuiJianData = new TuiJianData();
				string[] array2 = obj.Split(',');
				if (array2.Length < 4)
				{
					continue;
				}
				tuiJianData.gameName = array2[0];
				string url = array2[1];
				tuiJianData.appstoreUrl = array2[2];
				tuiJianData.androidUrl = array2[3];
				www.Dispose();
				www = new WWW("http://loadtuijian.obmevia.example:8080/TuiJian/" + url);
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
