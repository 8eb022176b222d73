/*
 * Abstraction that lets activation code record events without the concrete analytics type.
 */
namespace BRITEVEX.HeroGameCore.Analytics
{
	internal interface IHeroGameAnalytics
	{
		void TrackPuzzleMiniGameActivation(string source, string gameType);
	}
}
