// The engine's part: builds the scene as Unity would load it, runs a frame after each typed command, prints the screen.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Parents the object before adding T, so the new behaviour is already under the inactive
	/// canvas when AddComponent wakes behaviours, and it gets no Awake or OnEnable yet.
	/// </summary>
	static T Child<T>(GameObject parent, string name) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// stringEnum is set while the canvas is still inactive, before LocalizationText can get Awake
	/// or OnEnable.
	/// </summary>
	static void Label(GameObject parent, enStringEnum stringEnum)
	{
		Child<Text>(parent, stringEnum.ToString()).gameObject.AddComponent<LocalizationText>().stringEnum = stringEnum;
	}

	// the scene, built inactive and wired as the inspector would, then activated
	public static GameManager BuildScene(bool isEditMode)
	{
		GameObject canvas = new GameObject("Canvas");
		// Keeps every child asleep until the references are wired; GamePanel.Awake, for one, loops
		// over kuaiItemList, which is only filled further down.
		canvas.SetActive(false);
		GameManager gameManager = canvas.AddComponent<GameManager>();
		gameManager.isEditMode = isEditMode;
		gameManager.soundManager = canvas.AddComponent<SoundManager>();
		gameManager.soundManager.audioSource = canvas.AddComponent<AudioSource>();
		gameManager.soundManager.successAudio = new AudioClip { name = "success" };
		gameManager.soundManager.buttonAudio = new AudioClip { name = "button" };

		StartPanel startPanel = gameManager.startPanel = Child<StartPanel>(canvas, "StartPanel");
		Label(startPanel.gameObject, enStringEnum.GameName);
		startPanel.levelItemList = new List<PreLevelItem>();
		// One button per levelData entry, six here, in level order.
		for (int i = 0; i < CommonDefine.levelData.Length; i++)
		{
			PreLevelItem levelItem = Child<PreLevelItem>(startPanel.gameObject, "Level");
			levelItem.levelBkImage = levelItem.gameObject.AddComponent<Image>();
			levelItem.levelText = Child<Text>(levelItem.gameObject, "LevelText");
			startPanel.levelItemList.Add(levelItem);
		}
		Label(startPanel.gameObject, enStringEnum.ClearData);

		GamePanel gamePanel = gameManager.gamePanel = Child<GamePanel>(canvas, "GamePanel");
		// Hidden at first, so GamePanel.Awake waits until ShowPanel activates it.
		gamePanel.gameObject.SetActive(false);
		gamePanel.levelText = Child<Text>(gamePanel.gameObject, "LevelText");
		Label(gamePanel.gameObject, enStringEnum.MuBiao);
		gamePanel.kuaiItemList = new List<PreKuaiItem>();
		// Cell i sits at row i / 7, column i % 7, the numbering that levelData and PrintScreen
		// use.
		for (int i = 0; i < 49; i++)
		{
			PreKuaiItem kuaiItem = Child<PreKuaiItem>(gamePanel.gameObject, "Kuai");
			kuaiItem.kuaiImage = kuaiItem.gameObject.AddComponent<Image>();
			kuaiItem.currentKuaiFlgGo = Child<Image>(kuaiItem.gameObject, "CurrentKuaiFlg").gameObject;
			gamePanel.kuaiItemList.Add(kuaiItem);
		}
		Label(gamePanel.gameObject, enStringEnum.Back);
		Label(gamePanel.gameObject, enStringEnum.Restart);
		gamePanel.closeSoundFlg = Child<Image>(gamePanel.gameObject, "CloseSoundFlg").gameObject;
		gamePanel.successPanel = Child<Image>(gamePanel.gameObject, "SuccessPanel").gameObject;
		gamePanel.successText = Child<Text>(gamePanel.successPanel, "SuccessText");
		Label(gamePanel.successPanel, enStringEnum.NextLevel);

		gameManager.promptText = Child<Text>(canvas, "PromptText");
		gameManager.promptText.gameObject.SetActive(false);
		TuiJianGame tuiJianGame = gameManager.tuiJianGame = Child<TuiJianGame>(canvas, "TuiJianGame");
		tuiJianGame.gameIcon = Child<Image>(tuiJianGame.gameObject, "GameIcon");
		tuiJianGame.gameName = Child<Text>(Child<Image>(tuiJianGame.gameObject, "GameNameBk").gameObject, "GameName");
		canvas.AddComponent<UmengGameExample>();
		new GameObject("UmengLifeCycle").AddComponent<UmengAndroidLifeCycleCallBack>();
		// Behaviours wake in creation order, so GameManager.Awake sets gameManagerInsta and loads
		// the saved levels before StartPanel.OnEnable sets up the level buttons; Start waits for
		// the first Host.Frame.
		canvas.SetActive(true);
		return gameManager;
	}

	static void Command(GameManager gameManager, string line)
	{
		string[] words = line.Split(' ');
		// "touch 22" gives 22 and "level 1" picks levelItemList[0]; a missing or non-numeric
		// second word gives 0.
		int number = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 0;
		GamePanel gamePanel = gameManager.gamePanel;
		StartPanel startPanel = gameManager.startPanel;
		TuiJianGame tuiJianGame = gameManager.tuiJianGame;
		// each tap, and what must be on screen for the finger to reach it
		Dictionary<string, (GameObject shown, Action tap)> taps = new Dictionary<string, (GameObject, Action)>
		{
			{ "level", (startPanel.gameObject, () => startPanel.levelItemList[number - 1].OnLevelClick()) },
			{ "touch", (gamePanel.gameObject, () => { if (!gamePanel.successPanel.activeSelf) gamePanel.kuaiItemList[number].OnPointerEnter(false); }) },
			{ "back", (gamePanel.gameObject, gamePanel.OnBackClick) },
			{ "next", (gamePanel.successPanel, gamePanel.OnNextClick) },
			{ "restart", (gamePanel.gameObject, gamePanel.OnRestartClick) },
			{ "sound", (gamePanel.gameObject, gamePanel.OnSoundClick) },
			{ "clear", (startPanel.gameObject, startPanel.OnClearDataClick) },
			{ "tuijian", (tuiJianGame.gameIcon.gameObject, tuiJianGame.OnTuiJianClick) },
			{ "close", (tuiJianGame.gameObject, tuiJianGame.OnCloseTuiJianClick) }
		};
		// Other words are looked up as taps; unknown words, and taps whose object is hidden, do
		// nothing, as with the empty first line.
		if (words[0] == "pause" || words[0] == "resume")
		{
			Host.Broadcast("OnApplicationPause", words[0] == "pause");
		}
		else if (taps.TryGetValue(words[0], out var command) && command.shown.activeInHierarchy)
		{
			command.tap();
		}
	}

	// every text shown (a level on a green button marked ✓), then the target figure beside the board
	static void PrintScreen(GameManager gameManager)
	{
		List<string> texts = new List<string>();
		foreach (GameObject go in GameObject.all)
		{
			Text text = go.GetComponent<Text>();
			Image bk = go.transform.parent?.gameObject.GetComponent<Image>();
			if (go.activeInHierarchy && text != null && text.text != "")
			{
				// Line breaks become spaces so the two-line success text stays on one printed
				// line.
				texts.Add(text.text.Replace("\r\n", " ") + (bk != null && bk.color.g > bk.color.r ? "✓" : ""));
			}
		}
		Console.WriteLine(string.Join(" | ", texts));
		GamePanel gamePanel = gameManager.gamePanel;
		if (!gamePanel.gameObject.activeInHierarchy)
		{
			return;
		}
		// Target on the left, board on the right: for level 1, whose target is 22, 23, 24, row 3
		// (cells 21 to 27) reads .###... on the left.
		for (int row = 0; row < 7; row++)
		{
			string muBiao = "", board = "";
			for (int i = row * 7; i < row * 7 + 7; i++)
			{
				PreKuaiItem kuaiItem = gamePanel.kuaiItemList[i];
				muBiao += gamePanel.muBiaoKuaiItemList.Contains(i) ? "#" : ".";
				// @ for the current cell wins over #, whether or not that cell is black.
				board += kuaiItem.currentKuaiFlgGo.activeSelf ? "@" : kuaiItem.kuaiImage.color == Color.black ? "#" : ".";
			}
			Console.WriteLine(muBiao + "   " + board);
		}
		if (gamePanel.closeSoundFlg.activeSelf)
		{
			Console.WriteLine("(sound off)");
		}
	}

	public static void Main(string[] args)
	{
		// "Entry" runs the Entry menu alone, "edit" runs the scene in edit mode, and anything else
		// runs the plain scene.
		string mode = args.Length > 0 ? args[0] : "";
		GameManager gameManager = mode == "Entry" ? null : BuildScene(mode == "edit");
		if (gameManager == null)
		{
			new GameObject("Entry").AddComponent<Entry>();
		}
		// The first pass takes an empty line, so a frame runs and prints before any input; the
		// loop stops at the end of input.
		for (string line = ""; line != null; line = Console.ReadLine())
		{
			// "click X" presses the GUI button labelled X for this frame only.
			GUI.pressed = line.StartsWith("click ") ? line.Substring(6) : null;
			if (gameManager == null)
			{
				Host.Frame();
				Console.WriteLine(string.Join(" | ", GUI.shown));
				continue;
			}
			// The command acts before the frame, so the printed screen already shows its effect.
			Command(gameManager, line);
			Host.Frame();
			PrintScreen(gameManager);
		}
		// Sent once, after input ends, to every active object.
		Host.Broadcast("OnApplicationQuit");
	}
}
