/*
 * Each enable refreshes every level button with its number (index plus one); clearing saves an
 * empty passed list, then reruns that refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartPanel : MonoBehaviour
{
	public List<PreLevelItem> levelItemList;

	private void OnEnable()
	{
		for (int i = 0; i < levelItemList.Count; i++)
		{
			levelItemList[i].SetLevelData(i + 1);
		}
	}

	public void OnClearDataClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		CommonDefine.passLevelList.Clear();
		CommonDefine.SavePassLevel();
		OnEnable();
	}
}
