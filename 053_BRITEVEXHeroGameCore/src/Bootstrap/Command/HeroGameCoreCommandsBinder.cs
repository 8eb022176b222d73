using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.HeroGameCore.Bootstrap.Command
{
	/// <summary>
	/// Maps bus command names under the "BRITEVEX.HeroGameCore" prefix to their handlers; callers must
	/// use these exact strings.
	/// </summary>
	internal class HeroGameCoreCommandsBinder : GenericCommandBinder
	{
		public HeroGameCoreCommandsBinder(IEventBusSubscriber subscriber)
			: base(subscriber, "BRITEVEX.HeroGameCore")
		{
			Bind("HeroGameRegister").To<HeroGameRegisterEventBusCommand>().Build();
			Bind("HeroGameActivate").To<HeroGameActivateEventBusCommand>().Build();
			Bind("HeroGameGetHeroInfo").To<HeroGameGetHeroInfoEventBusCommand>().Build();
			Bind("HeroGameGetAvailableHeroes").To<HeroGameGetAvailableHeroesEventBusCommand>().Build();
			// IsHeroGameAvailable calls back into HeroGameGetAvailableHeroes through the bus, so
			// renaming that binding breaks it.
			Bind("IsHeroGameAvailable").To<IsHeroGameAvailableEventBusCommand>().Build();
		}
	}
}
