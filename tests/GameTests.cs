/*
 * Plays the real panels through Scene.Start and Scene.Touch: level locking, the path rules, edit
 * mode, saved progress and language fallback.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		// xUnit builds a new instance per test, so every test starts with no PlayerPrefs file:
		// nothing passed and sound on.
		File.Delete("PlayerPrefs.txt");
	}

	static List<int> BlackCells(GameManager gameManager)
	{
		return Enumerable.Range(0, 49).Where(i => gameManager.gamePanel.kuaiItemList[i].kuaiImage.color == Color.black).ToList();
	}

	static bool IsPassedShown(GameManager gameManager, int level)
	{
		Color color = gameManager.startPanel.levelItemList[level - 1].levelBkImage.color;
		// The same greener-than-red test that puts ✓ on a printed level.
		return color.g > color.r;
	}

	[Fact]
	public void PassingALevelUnlocksTheNextOnes()
	{
		GameManager gameManager = Scene.Start();
		// Level 3 is refused while nothing is passed: the prompt shows and the start panel stays.
		gameManager.startPanel.levelItemList[2].OnLevelClick();
		Assert.True(gameManager.promptText.gameObject.activeSelf);
		Assert.Equal("当前可选择第2关及以前的关卡", gameManager.promptText.text);
		Assert.True(gameManager.startPanel.gameObject.activeSelf);
		gameManager.startPanel.levelItemList[0].OnLevelClick();
		// Two of level 1's three target cells, so no win yet; 24 completes it.
		Scene.Touch(gameManager, 22, 23);
		Assert.False(gameManager.gamePanel.successPanel.activeSelf);
		Assert.Contains("sound: success", Scene.Output(() => Scene.Touch(gameManager, 24)));
		Assert.StartsWith("恭喜过关\r\n用时:", gameManager.gamePanel.successText.text);
		Assert.True(gameManager.gamePanel.successPanel.activeSelf);
		gameManager.gamePanel.OnNextClick();
		Assert.Equal("第2关", gameManager.gamePanel.levelText.text);
		Assert.Empty(BlackCells(gameManager));
		Assert.False(gameManager.gamePanel.successPanel.activeSelf);
		gameManager.gamePanel.OnBackClick();
		Assert.True(IsPassedShown(gameManager, 1));
		Assert.False(IsPassedShown(gameManager, 2));
		gameManager.startPanel.levelItemList[2].OnLevelClick();
		Assert.Equal("第3关", gameManager.gamePanel.levelText.text);
	}

	[Fact]
	public void PathGrowsOnlyToNeighboursAndBacktracks()
	{
		GameManager gameManager = Scene.Start();
		gameManager.startPanel.levelItemList[0].OnLevelClick();
		// Expected: 20 (end of the row above 21) and 22 (diagonal to 28) are refused, and touching
		// 22 again removes 22, 23 and 24, leaving 21, 28, 29.
		Scene.Touch(gameManager, 21, 20, 28, 22, 29, 22, 23, 24, 22);
		Assert.Equal(new List<int> { 21, 28, 29 }, gameManager.gamePanel.caoZuoList);
		Assert.Equal(gameManager.gamePanel.caoZuoList, BlackCells(gameManager));
		Assert.True(gameManager.gamePanel.kuaiItemList[29].currentKuaiFlgGo.activeSelf);
		Assert.False(gameManager.gamePanel.kuaiItemList[28].currentKuaiFlgGo.activeSelf);
		gameManager.gamePanel.OnRestartClick();
		Assert.Empty(BlackCells(gameManager));
	}

	[Fact]
	public void EditModeOpensEveryLevelAndDrawsFreelyWithoutTarget()
	{
		GameManager gameManager = Scene.Start(isEditMode: true);
		gameManager.startPanel.levelItemList[5].OnLevelClick();
		// 48 is taken though it is far from 0, and the second touch clears 0 while 0 stays the
		// current cell.
		Scene.Touch(gameManager, 0, 48, 0);
		Assert.Equal(new List<int> { 48 }, BlackCells(gameManager));
		Assert.True(gameManager.gamePanel.kuaiItemList[0].currentKuaiFlgGo.activeSelf);
		// Level 6 has an empty target, so nothing wins.
		Assert.False(gameManager.gamePanel.successPanel.activeSelf);
	}

	[Fact]
	public void PassedLevelsAndSoundAreKeptUntilCleared()
	{
		GameManager gameManager = Scene.Start();
		gameManager.startPanel.levelItemList[0].OnLevelClick();
		Scene.Touch(gameManager, 24, 23, 22);
		gameManager.gamePanel.OnSoundClick();

		// A fresh scene reads the file again: the pass and the sound-off setting survive.
		gameManager = Scene.Start();
		Assert.True(IsPassedShown(gameManager, 1));
		Assert.True(gameManager.gamePanel.closeSoundFlg.activeSelf);
		// At volume 0, because sound is still off.
		Assert.Contains("(volume 0)", Scene.Output(gameManager.startPanel.OnClearDataClick));
		Assert.False(IsPassedShown(gameManager, 1));

		gameManager = Scene.Start();
		Assert.False(IsPassedShown(gameManager, 1));
		gameManager.startPanel.levelItemList[0].OnLevelClick();
		gameManager.gamePanel.OnSoundClick();
		Assert.False(gameManager.gamePanel.closeSoundFlg.activeSelf);
		Assert.Equal(1f, gameManager.soundManager.audioSource.volume);
	}

	[Fact]
	public void TextsFollowTheLanguageAndFallBackToChinese()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		foreach (string name in new[] { "zh-CN", "fr-FR" })
		{
			// fr-FR maps to Unknown in the stub, and the expected name is the same as for zh-CN.
			CultureInfo.CurrentUICulture = new CultureInfo(name);
			Scene.Start();
			Assert.Equal("三 人 游", GameObject.all.First(go => go.name == "GameName").GetComponent<Text>().text);
		}
		// Puts the UI culture back as it was.
		CultureInfo.CurrentUICulture = culture;
	}
}
