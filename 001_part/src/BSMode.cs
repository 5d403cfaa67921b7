/// <summary>
/// Battle stats display mode, with undefined (2) as a third value beside show and hide.
/// </summary>
public enum BSMode
{
	ShowBattleStats = 0,
	HideBattleStats = 1,
	undefined = 2
}
