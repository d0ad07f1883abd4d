using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	// a start of the program: the example's scene, over the saved data that a previous start left
	public static GameManager Start(bool isEditMode = false)
	{
		GameObject.all.Clear();
		GameManager gameManager = Program.BuildScene(isEditMode);
		Host.Frame();
		return gameManager;
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static void Touch(GameManager gameManager, params int[] cells)
	{
		foreach (int cell in cells)
		{
			gameManager.gamePanel.kuaiItemList[cell].OnPointerEnter(false);
		}
	}
}
