/*
 * Receives the rebuilt hero list after a state change such as an activation.
 */
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Common.Notifier
{
	internal interface IHeroGameNotifier
	{
		void NotifyHeroGamesStateUpdated(HeroGameInfo[] heroes);
	}
}
