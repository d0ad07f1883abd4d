/// <summary>
/// Keys of the game's localized texts; Program names label objects after them.
/// </summary>
public enum enStringEnum
{
	GameName,
	LevelPrompt,
	LevelString,
	MuBiao,
	Success,
	YongShi,
	NextLevel,
	Back,
	Restart,
	ClearData,
	DianJiCai
}
