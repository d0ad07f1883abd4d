/*
 * Holds each level's target figure and the passed levels, and stores passed levels and the sound
 * switch as PlayerPrefs strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommonDefine
{
	public static List<int> passLevelList = new List<int>();

	// each level's target figure: the cells (row * 7 + col) that one path traces; the last has no figure yet
	public static int[][] levelData = new int[][]
	{
		new int[] { 22, 23, 24 },
		new int[] { 15, 22, 29, 30, 31 },
		new int[] { 8, 9, 10, 17, 24, 23, 22 },
		new int[] { 16, 17, 18, 25, 32, 31, 30, 23 },
		new int[] { 1, 2, 3, 10, 17, 16, 15, 22, 29, 30, 31 },
		new int[0]
	};

	public static void LoadData()
	{
		passLevelList.Clear();
		// "1,3" gives 1 and 3; an empty or missing value splits into one empty piece, which is
		// skipped.
		foreach (string level in PlayerPrefs.GetString("PassLevel", "").Split(','))
		{
			if (level != "")
			{
				passLevelList.Add(int.Parse(level));
			}
		}
	}

	public static void SavePassLevel()
	{
		PlayerPrefs.SetString("PassLevel", string.Join(",", passLevelList));
	}

	public static bool IsOpenSound()
	{
		return PlayerPrefs.GetString("Sound", "1") == "1";
	}

	public static void SaveSound(bool isOpenSound)
	{
		PlayerPrefs.SetString("Sound", isOpenSound ? "1" : "0");
	}

	public static int RandomInt(int min, int max)
	{
		// Range excludes max, so max + 1 makes RandomInt(1, 3) return 1, 2 or 3.
		return Random.Range(min, max + 1);
	}
}
