/*
 * Looks up UI strings by enStringEnum for the device language, building the tables on first use.
 * Only Chinese text exists, and the Chinese, simplified and traditional language keys all point at
 * the same table.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
	private static LocalizationManager localizationManagerInsta;

	public Dictionary<SystemLanguage, Dictionary<enStringEnum, string>> gameStrings = new Dictionary<SystemLanguage, Dictionary<enStringEnum, string>>();

	private LocalizationManager()
	{
		Dictionary<enStringEnum, string> chineseStrings = new Dictionary<enStringEnum, string>();
		chineseStrings.Add(enStringEnum.GameName, "三 人 游");
		// The & mark is replaced by callers with a level number, as PreLevelItem does.
		chineseStrings.Add(enStringEnum.LevelPrompt, "当前可选择第&关及以前的关卡");
		chineseStrings.Add(enStringEnum.LevelString, "第&关");
		chineseStrings.Add(enStringEnum.MuBiao, "目标图形");
		chineseStrings.Add(enStringEnum.Success, "恭喜过关");
		chineseStrings.Add(enStringEnum.YongShi, "用时:");
		chineseStrings.Add(enStringEnum.NextLevel, "下一关");
		chineseStrings.Add(enStringEnum.Back, "返回");
		chineseStrings.Add(enStringEnum.Restart, "重新挑战");
		chineseStrings.Add(enStringEnum.ClearData, "重置进度");
		chineseStrings.Add(enStringEnum.DianJiCai, "点击这里");
		gameStrings.Add(SystemLanguage.Chinese, chineseStrings);
		gameStrings.Add(SystemLanguage.ChineseSimplified, chineseStrings);
		gameStrings.Add(SystemLanguage.ChineseTraditional, chineseStrings);
	}

	/// <summary>
	/// Falls back to English when the device language or the key is missing, then to Chinese if
	/// English has no table. For example, a French device finds no French or English table and gets
	/// the Chinese string. A key absent from the Chinese table makes the final index throw
	/// KeyNotFoundException.
	/// </summary>
	public static string GetGameString(enStringEnum stringEnum)
	{
		if (localizationManagerInsta == null)
		{
			localizationManagerInsta = new LocalizationManager();
		}
		SystemLanguage systemLanguage = Application.systemLanguage;
		if (!localizationManagerInsta.gameStrings.ContainsKey(systemLanguage) || !localizationManagerInsta.gameStrings[systemLanguage].ContainsKey(stringEnum))
		{
			systemLanguage = SystemLanguage.English;
		}
		if (!localizationManagerInsta.gameStrings.ContainsKey(systemLanguage))
		{
			systemLanguage = SystemLanguage.Chinese;
		}
		return localizationManagerInsta.gameStrings[systemLanguage][stringEnum];
	}
}
