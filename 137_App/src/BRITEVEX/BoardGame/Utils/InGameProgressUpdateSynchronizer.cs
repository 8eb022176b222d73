namespace BRITEVEX.BoardGame.Utils
{
	/// <summary>
	/// Keeps the in-game progress panel in step with pushed progress; the controllers that call it are left out, so it holds nothing yet.
	/// </summary>
	public class InGameProgressUpdateSynchronizer
	{
	}
}
