/*
 * Registers the challenge-failed feature in an Autofac builder. The three presenters are
 * registered under their own concrete types, and the two interactors are registered behind their
 * interfaces.
 */
using Autofac;
using SF.Common.Events;
using BRITEVEX.LevelRushRally.ChallengeFailed.Interactor;
using BRITEVEX.LevelRushRally.ChallengeFailed.Presenter;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Bootstrap
{
    public class ChallengeFailedConfiguration
    {
        public static void ConfigureChallengeFailed(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushRallyChallengeFailedMonitorPresenter>();
            // No lifetime is specified, so Autofac's default of a new instance per dependency
            // applies.
            builder.RegisterType<LevelRushRallyChallengeFailedMonitorInteractor>()
                   .As<ILevelRushRallyChallengeFailedMonitorInteractor>();
            
            builder.RegisterType<LevelRushRallyChallengeFailedPresenter>();
            builder.RegisterType<LevelRushRallyChallengeFailedInteractor>()
                   .As<ILevelRushRallyChallengeFailedInteractor>();

            builder.RegisterType<LevelRushRallyChallengeFailedPopupPresenter>();
        }
    }
}
