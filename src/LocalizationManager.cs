using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
	private static LocalizationManager localizationManagerInsta;

	public Dictionary<SystemLanguage, Dictionary<enStringEnum, string>> gameStrings = new Dictionary<SystemLanguage, Dictionary<enStringEnum, string>>();

	private LocalizationManager()
	{
		Dictionary<enStringEnum, string> dictionary = new Dictionary<enStringEnum, string>();
		dictionary.Add(enStringEnum.GameName, "三 人 游");
		dictionary.Add(enStringEnum.LevelPrompt, "当前可选择第&关及以前的关卡");
		dictionary.Add(enStringEnum.LevelString, "第&关");
		dictionary.Add(enStringEnum.MuBiao, "目标图形");
		dictionary.Add(enStringEnum.Success, "恭喜过关");
		dictionary.Add(enStringEnum.YongShi, "用时:");
		dictionary.Add(enStringEnum.NextLevel, "下一关");
		dictionary.Add(enStringEnum.Back, "返回");
		dictionary.Add(enStringEnum.Restart, "重新挑战");
		dictionary.Add(enStringEnum.ClearData, "重置进度");
		dictionary.Add(enStringEnum.DianJiCai, "点击这里");
		gameStrings.Add(SystemLanguage.Chinese, dictionary);
		gameStrings.Add(SystemLanguage.ChineseSimplified, dictionary);
		gameStrings.Add(SystemLanguage.ChineseTraditional, dictionary);
	}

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
