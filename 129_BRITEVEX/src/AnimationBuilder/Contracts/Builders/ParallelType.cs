namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	/// <summary>
	/// Controls when a parallel group completes.
	/// </summary>
	public enum ParallelType
	{
		WaitAll,
		// The name some bonus games give it.
		All = WaitAll,
		ToEnd = WaitAll,
		WaitForAll = WaitAll,
		// The name the team social bonus gives it (its reels, texts and sounds, all awaited).
		SkipWithCoroutines = WaitAll,
		// The name the match-three bonus gives it: its group of dim and win animations, all of them awaited.
		DependOnVisible = WaitAll,
		// The names the machines' bonus games give it.
		Concurrently = WaitAll,
		Wait = WaitAll,
		// The name the heads-or-tails bonus gives it: its groups of flips, flights and texts, all of them awaited.
		Fast = WaitAll,
		// The names the one-click mini-games give it.
		None = WaitAll,
		Sequential = WaitAll,
		/// <summary>
		/// The group completes when its first child finishes.
		/// </summary>
		WaitFirst,
		FIRST_END = WaitFirst,
		FirstComplete = WaitFirst,
		WaitOnlyForFirstCompleted = WaitFirst,
		ChildDone = WaitFirst
	}
}
