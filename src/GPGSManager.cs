 
/// <summary>
/// Achievement identifiers: point scores first, then games-played counts.
/// </summary>
public enum eAchievements
{
	Points10,
	Points25,
	Points50,
	Points100,
	Points200,
	Play10Games,
	Play50Games,
	Play100Games,
	Play200Games,
	Play1000Games,
};

public enum eAchivementType
{
	Points,
	Played,
	None
};
