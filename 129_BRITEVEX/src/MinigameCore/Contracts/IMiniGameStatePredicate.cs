namespace BRITEVEX.MinigameCore.Contracts
{
	/// <summary>
	/// Decide whether the data received requires to display minigame state or not. Typically minigame has start and restore stages, so it should check them.
	/// </summary>
    public interface IMiniGameStatePredicate<in T>
    {
	    /// <summary>
	    /// Returns true when the response should open the minigame.
	    /// </summary>
	    bool Evaluate(T response);
    }
}
