/// <summary>
/// Names the game's pages, numbered from Title as zero and rising by one in order.
/// </summary>
public enum eGamePage
{
	Title = 0,
	Settings,
	Store,
	ThemeSelection,
	LevelSelection,
	GunSelection,
	GamePlay,
	Game_GunSelect,
	Game_LevelSelect
}
