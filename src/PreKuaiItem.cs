/*
 * Handles one cell of a 7 by 7 grid in the game panel, where index / 7 gives the row and index % 7
 * the column. Entering a cell extends or rewinds the shared path in gamePanel.caoZuoList. Each
 * cell added to the path flips between black and white, and a rewind flips back every cell from
 * the revisited one onward. In edit mode with no target cells, the path may cross itself. A marker
 * object shows the current cell and pulses on the last one.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PreKuaiItem : MonoBehaviour
{
	public Image kuaiImage;

	public GameObject currentKuaiFlgGo;

	private int kuaiIndex;

	[HideInInspector]
	public bool isFanSe;

	private Coroutine currentFlgCoroutine;

	private void Awake()
	{
		currentKuaiFlgGo.SetActive(value: false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetKuai(int kuaiIndex)
	{
		this.kuaiIndex = kuaiIndex;
	}

	public void OnPointerEnter(bool isTishi)
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		// Outside edit mode without targets, a new cell is accepted only if it borders the last
		// path cell. For example, index 15 is row 2, column 1, so only 8, 22, 14 or 16 pass. The
		// column guard stops index 14, at column 0, from joining 13 across a row edge.
		if (!GameManager.gameManagerInsta.isEditMode || GameManager.gameManagerInsta.gamePanel.muBiaoKuaiItemList.Count != 0)
		{
			if (GameManager.gameManagerInsta.gamePanel.caoZuoList.Count != 0 && !GameManager.gameManagerInsta.gamePanel.caoZuoList.Contains(kuaiIndex))
			{
				int lastKuai = GameManager.gameManagerInsta.gamePanel.caoZuoList[GameManager.gameManagerInsta.gamePanel.caoZuoList.Count - 1];
				int row = kuaiIndex / 7;
				int col = kuaiIndex % 7;
				bool isNear = false;
				if (lastKuai == kuaiIndex)
				{
					isNear = true;
				}
				if (row != 0 && lastKuai == kuaiIndex - 7)
				{
					isNear = true;
				}
				if (row != 6 && lastKuai == kuaiIndex + 7)
				{
					isNear = true;
				}
				if (col != 0 && lastKuai == kuaiIndex - 1)
				{
					isNear = true;
				}
				if (col != 6 && lastKuai == kuaiIndex + 1)
				{
					isNear = true;
				}
				if (!isNear)
				{
					return;
				}
			}
		}
		if (GameManager.gameManagerInsta.gamePanel.caoZuoList.Contains(kuaiIndex))
		{
			// Edit mode before any target exists lets a cell be revisited: it flips again and is
			// appended a second time.
			if (GameManager.gameManagerInsta.isEditMode && GameManager.gameManagerInsta.gamePanel.muBiaoKuaiItemList.Count == 0)
			{
				DoFanSe();
				GameManager.gameManagerInsta.gamePanel.caoZuoList.Add(kuaiIndex);
			}
			else
			{
				// Rewind to the first place the cell appears. For example, with path [3, 10, 17],
				// entering 10 gives start 1, flips 10 and 17 back and leaves [3].
				int deleteStartIndex = 0;
				for (int i = 0; i < GameManager.gameManagerInsta.gamePanel.caoZuoList.Count; i++)
				{
					if (GameManager.gameManagerInsta.gamePanel.caoZuoList[i] == kuaiIndex)
					{
						deleteStartIndex = i;
						break;
					}
				}
				BackToIndex(deleteStartIndex);
			}
		}
		else
		{
			DoFanSe();
			GameManager.gameManagerInsta.gamePanel.caoZuoList.Add(kuaiIndex);
		}
		GameManager.gameManagerInsta.gamePanel.RefreshCurrentKuaiFlg();
	}

	public void OnPointerDown()
	{
	}

	public void DoFanSe()
	{
		isFanSe = !isFanSe;
		if (isFanSe)
		{
			kuaiImage.color = Color.black;
		}
		else
		{
			kuaiImage.color = Color.white;
		}
	}

	/// <summary>
	/// Flips every path cell from deleteStartIndex to the end, the revisited one included, then
	/// drops them, so colours stay in step with the list.
	/// </summary>
	private void BackToIndex(int deleteStartIndex)
	{
		for (int i = deleteStartIndex; i < GameManager.gameManagerInsta.gamePanel.caoZuoList.Count; i++)
		{
			int index = GameManager.gameManagerInsta.gamePanel.caoZuoList[i];
			GameManager.gameManagerInsta.gamePanel.kuaiItemList[index].DoFanSe();
		}
		GameManager.gameManagerInsta.gamePanel.caoZuoList.RemoveRange(deleteStartIndex, GameManager.gameManagerInsta.gamePanel.caoZuoList.Count - deleteStartIndex);
	}

	/// <summary>
	/// Restarts the marker at full scale, and only the last cell pulses. A running pulse is stopped
	/// first so two coroutines never drive one scale.
	/// </summary>
	public void ShowCurrentKuaiFlg(bool isLastKuai)
	{
		if (currentFlgCoroutine != null)
		{
			StopCoroutine(currentFlgCoroutine);
		}
		currentKuaiFlgGo.SetActive(value: true);
		currentKuaiFlgGo.transform.localScale = Vector3.one;
		if (isLastKuai)
		{
			currentFlgCoroutine = StartCoroutine(CurrentKuaiFlgIe());
		}
	}

	public void HideCurrentKuaiFlg()
	{
		if (currentFlgCoroutine != null)
		{
			StopCoroutine(currentFlgCoroutine);
		}
		currentFlgCoroutine = null;
		currentKuaiFlgGo.SetActive(value: false);
	}

	/// <summary>
	/// Pulses the scale between 1 and 0.8 without end. MoveTowards limits each step by vector
	/// length, and the gap between the two scales is about 0.35, so each leg takes about 0.35
	/// seconds at speed 1. It lands exactly on the target, which lets the equality check switch
	/// direction.
	/// </summary>
	private IEnumerator CurrentKuaiFlgIe()
	{
		float speed = 1f;
		float maxScale = 0.8f;
		Vector3 targetScale = Vector3.one * maxScale;
		while (true)
		{
			yield return new WaitForEndOfFrame();
			currentKuaiFlgGo.transform.localScale = Vector3.MoveTowards(currentKuaiFlgGo.transform.localScale, targetScale, Time.deltaTime * speed);
			if (currentKuaiFlgGo.transform.localScale == targetScale)
			{
				if (targetScale == Vector3.one)
				{
					targetScale = Vector3.one * maxScale;
				}
				else
				{
					targetScale = Vector3.one;
				}
			}
		}
	}
}
