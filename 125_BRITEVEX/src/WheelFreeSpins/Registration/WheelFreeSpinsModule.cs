/*
 * Registers each wheel free-spins configuration as an IBonusGameConfiguration in Autofac. Each
 * registration carries "type" and "skinId" metadata, and these two values are all that tell
 * registrations of the same class apart. Each regular type name has a SlotoQuest twin whose skin
 * id is 11000 higher.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations;
using BRITEVEX.WheelFreeSpins.Registration;

namespace BRITEVEX.WheelFreeSpins.Registration
{
	public class WheelFreeSpinsModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			var rapidChiliBonus = "RapidChiliWheel";
			var rapidChiliBonus1 = "RapidChiliWheelSlotoquest";
			// 447 becomes 11447 for the SlotoQuest variant; the same rule gives 462 and 11462 for
			// Wolf 3, and 489 and 11489 for Smokin Rapid.
			builder.RegisterType<RapidChiliWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", rapidChiliBonus).WithMetadata("skinId", 447);
			builder.RegisterType<RapidChiliWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", rapidChiliBonus1).WithMetadata("skinId", 11447);

			var wolf3bonus = "BigBadWolf3Wheel";
			var wolf3bonusSlotoQuest = "BigBadWolf3WheelSlotoQuest";
			builder.RegisterType<Wolf3WheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", wolf3bonus).WithMetadata("skinId", 462);
			builder.RegisterType<Wolf3WheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", wolf3bonusSlotoQuest).WithMetadata("skinId", 11462);

			var smokeMachineBonus = "SmokinRapidWheel";
			var smokeMachineBonusSuperFs = "SmokinRapidWheelSuperGM";
			var smokeMachineBonusSlotoQuest = "SmokinRapidWheelSlotoQuest";
			var smokeMachineBonusSuperFsSlotoQuest = "SmokinRapidWheelSuperGMSlotoQuest";
			// Four Smokin Rapid registrations share skin id 489 or 11489, so only the "type" value
			// decides between the regular and the SuperFs class.
			builder.RegisterType<SmokinRapidWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineBonus).WithMetadata("skinId", 489);
			builder.RegisterType<SmokinRapidSuperFsWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineBonusSuperFs).WithMetadata("skinId", 489);
			builder.RegisterType<SmokinRapidWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineBonusSlotoQuest).WithMetadata("skinId", 11489);
			builder.RegisterType<SmokinRapidSuperFsWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineBonusSuperFsSlotoQuest).WithMetadata("skinId", 11489);
			// The RegularGM names bind to the same regular class as SmokinRapidWheel and reuse its
			// skin ids, so they behave exactly like it.
			var smokeMachineRegularBonusName = "SmokinRapidWheelRegularGM";
			var smokeMachineRegularBonusNameSlotoQuest= "SmokinRapidWheelRegularGMSlotoQuest";
			builder.RegisterType<SmokinRapidWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineRegularBonusName).WithMetadata("skinId", 489);
			builder.RegisterType<SmokinRapidWheelBonusConfiguration>().As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", smokeMachineRegularBonusNameSlotoQuest).WithMetadata("skinId", 11489);
		}
	}
}
