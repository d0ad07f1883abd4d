/*
 * Plays one level: ShowPanel resets the cells and copies the level's target, and caoZuoList is
 * read as the touched path, with its last entry as the current cell. RefreshCurrentKuaiFlg moves
 * the current-cell flag, then checks for a win: every cell's isFanSe must match the target. A win
 * stops the timer, plays the success sound, saves the level once and shows the success panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
	public Text levelText;

	public List<PreKuaiItem> kuaiItemList;

	public GameObject closeSoundFlg;

	public GameObject successPanel;

	public Text successText;

	public List<int> caoZuoList = new List<int>();

	public List<int> muBiaoKuaiItemList = new List<int>();

	private int currentLevel;

	private float useTime;

	private bool isPlaying;

	private void Awake()
	{
		for (int i = 0; i < kuaiItemList.Count; i++)
		{
			kuaiItemList[i].SetKuai(i);
		}
	}

	private void Update()
	{
		if (isPlaying)
		{
			useTime += Time.deltaTime;
		}
	}

	public void ShowPanel(int level)
	{
		currentLevel = level;
		base.gameObject.SetActive(value: true);
		successPanel.SetActive(value: false);
		levelText.text = LocalizationManager.GetGameString(enStringEnum.LevelString).Replace("&", level.ToString());
		caoZuoList.Clear();
		// Flips back cells left flipped by the last try, so the board starts blank.
		foreach (PreKuaiItem kuaiItem in kuaiItemList)
		{
			if (kuaiItem.isFanSe)
			{
				kuaiItem.DoFanSe();
			}
			kuaiItem.HideCurrentKuaiFlg();
		}
		muBiaoKuaiItemList = new List<int>(CommonDefine.levelData[level - 1]);
		useTime = 0f;
		isPlaying = true;
	}

	public void RefreshCurrentKuaiFlg()
	{
		for (int i = 0; i < kuaiItemList.Count; i++)
		{
			// Only the path's last cell gets the flag: for 21, 28, 29 that is 29.
			if (caoZuoList.Count != 0 && caoZuoList[caoZuoList.Count - 1] == i)
			{
				kuaiItemList[i].ShowCurrentKuaiFlg(true);
			}
			else
			{
				kuaiItemList[i].HideCurrentKuaiFlg();
			}
		}
		// An empty target, as for the last level, can never be met.
		if (muBiaoKuaiItemList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < kuaiItemList.Count; i++)
		{
			// Only the set of cells is checked, not the order: 24, 23, 22 passes level 1 just as
			// 22, 23, 24 does.
			if (kuaiItemList[i].isFanSe != muBiaoKuaiItemList.Contains(i))
			{
				return;
			}
		}
		isPlaying = false;
		GameManager.gameManagerInsta.soundManager.PlaySuccessAudio();
		if (!CommonDefine.passLevelList.Contains(currentLevel))
		{
			CommonDefine.passLevelList.Add(currentLevel);
			CommonDefine.SavePassLevel();
		}
		successText.text = LocalizationManager.GetGameString(enStringEnum.Success) + "\r\n" + LocalizationManager.GetGameString(enStringEnum.YongShi) + (int)useTime;
		successPanel.SetActive(value: true);
	}

	public void OnBackClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		base.gameObject.SetActive(value: false);
		GameManager.gameManagerInsta.startPanel.gameObject.SetActive(value: true);
	}

	public void OnNextClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		ShowPanel(currentLevel + 1);
	}

	public void OnRestartClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		ShowPanel(currentLevel);
	}

	public void OnSoundClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		// closeSoundFlg is shown while sound is off, so passing its state asks for the opposite
		// setting.
		GameManager.gameManagerInsta.soundManager.RefreshSoundButton(closeSoundFlg.activeSelf);
	}
}
