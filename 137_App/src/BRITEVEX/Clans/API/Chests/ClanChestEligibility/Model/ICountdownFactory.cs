// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ICountdownFactory is used here but not held by this program.

using Autofac;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    /// <summary>Makes the countdowns the clan chest popups tick: time left, each tick, the end.</summary>
    public partial interface ICountdownFactory
    {
        global::SF.Common.Utils.Countdown Create(global::System.Func<global::System.TimeSpan> timeLeft, global::System.Action<global::System.TimeSpan> updateTimeLeft, global::System.Action onTimerEnd);
    }

    public class CountdownFactory : ICountdownFactory
    {
        public global::SF.Common.Utils.Countdown Create(global::System.Func<global::System.TimeSpan> timeLeft, global::System.Action<global::System.TimeSpan> updateTimeLeft, global::System.Action onTimerEnd) =>
            new global::SF.Common.Utils.Countdown(timeLeft, updateTimeLeft, onTimerEnd);
    }

    /// <summary>Registers the countdown factory the chest eligibility presenter takes.</summary>
    public class ClanChestsCountdownModule : global::BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        public void Register(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<CountdownFactory>().As<ICountdownFactory>().SingleInstance();
        }
    }
}
