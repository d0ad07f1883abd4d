/*
 * A level button in the start panel: it shows the level number and tints passed levels differently
 * from the rest. On click it opens the game panel for that level unless the level is too far
 * ahead.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreLevelItem : MonoBehaviour
{
	public Image levelBkImage;

	public Text levelText;

	private int currentLevel;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetLevelData(int level)
	{
		currentLevel = level;
		levelText.text = level.ToString();
		if (CommonDefine.passLevelList.Contains(level))
		{
			levelBkImage.color = new Color(74f / 255f, 140f / 255f, 74f / 255f);
		}
		else
		{
			levelBkImage.color = new Color(120f / 255f, 120f / 255f, 120f / 255f);
		}
	}

	public void OnLevelClick()
	{
		GameManager.gameManagerInsta.soundManager.PlayButtonAudio();
		// The highest passed level, 0 when none is passed yet.
		int maxPassLevel = 0;
		foreach (int passLevel in CommonDefine.passLevelList)
		{
			if (passLevel > maxPassLevel)
			{
				maxPassLevel = passLevel;
			}
		}
		// Outside edit mode, a level 3 or more above the highest passed one is refused. With
		// highest 5, levels up to 7 open, while 8 shows the prompt with 7 in place of &.
		if (!GameManager.gameManagerInsta.isEditMode && currentLevel - maxPassLevel >= 3)
		{
			GameManager.gameManagerInsta.ShowPromptText(LocalizationManager.GetGameString(enStringEnum.LevelPrompt).Replace("&", (maxPassLevel + 2).ToString()), true);
			return;
		}
		GameManager.gameManagerInsta.startPanel.gameObject.SetActive(value: false);
		GameManager.gameManagerInsta.gamePanel.ShowPanel(currentLevel);
	}
}
