/*
 * Registers two bonus-game variants with the Autofac container, each described by a
 * RegistrationContext that holds an asset tag, four scene paths and a set of game type names. For
 * each variant, a CashOrSmashConfiguration is registered as IBonusGameConfiguration and a
 * rules-info BonusGamePopupProvider is registered as IBonusGamePopupProvider. Both carry the
 * variant's Types array as "types" metadata, so a consumer can pick the registration that matches
 * a game type. The popup providers also carry "rules_info" as their "id" metadata. The
 * registration lambdas capture each context, so every instance resolved for a variant shares that
 * variant's context.
 */
namespace BRITEVEX.CashOrSmashBonus.Registration
{
	using AutofacExtensions;
	using Autofac;
	using ContentSystem.Scenes;
	using BRITEVEX.BonusGame.Controller;
	using BRITEVEX.BonusGame.Controller.Popups;
	using BRITEVEX.BonusGame.Contracts;
	using BRITEVEX.CashOrSmashBonus.BonusGameContainer;
	using SF.Common.UI.ViewContext;
	using SF.Common.Utils;
	using SF.Common.View;
	using global::BonusGame.Api.Service.V1;
	using Monosyne.Scene.V3;
	using BRITEVEX.RemoteResourcesExtensions.Assets;
	using EventBus;
	
	public class CashOrSmashModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			/*
			 * To set up module specific assets add RegistrationContext with:
				* assetsTag (used by server to load specific assets for module).
				* bonus game popup path
				* rules info popup path
				* gameTypes (this is array cause of facelift batch versions)
				*/
			var smashomaniaContext = new RegistrationContext(
				"cash_or_smash_smashomania",
				"PickItemsBonus/CashOrSmashSmashomania/game/scene_start@.object",
				"PickItemsBonus/CashOrSmashSmashomania/game/scene@.object",
				"PickItemsBonus/CashOrSmashSmashomania/game/scene_end@.object",
				"PickItemsBonus/CashOrSmashSmashomania/game/scene_infoBtn@.object",
				new[]{"Smashomania_mfe", "Smashomania", "SmashomaniaEvteriaQuest"});
			
			// The lambda runs at resolve time, so the services are fetched from the container each
			// time it builds a configuration; only the context is fixed when the registration is
			// made.
			builder.Register(r => new CashOrSmashConfiguration(
					r.Resolve<IEventBusPublisher>(),
					smashomaniaContext,
					r.Resolve<IBonusGameServiceV1Api>(),
					r.Resolve<IExecutionStrategies>(),
					r.Resolve<SceneFactory>(),
					r.Resolve<IBonusGameAnimationPlayerFactory>()))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", smashomaniaContext.Types);
			
			// ExternallyOwned stops Autofac from disposing the RulesInfoPopup instances it
			// creates; the code that resolves them owns their lifetime.
			builder.RegisterType<RulesInfoPopup>().ExternallyOwned();
			// The provider gets this variant's asset tag and rules popup path, plus the
			// snapshot-with-fade-back behaviour that controls how the popup is shown.
			builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(r.Resolve<IOverlayFactory>(), r.Resolve<UIFactory>(), r.Resolve<IRemoteAssetsHandler>(), smashomaniaContext.AssetTag,
					smashomaniaContext.RulesInfoPopupPath, ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
				.As<IBonusGamePopupProvider>()
				.WithMetadata("id", "rules_info")
				.WithMetadata("types", smashomaniaContext.Types);
			
			// Built the same way as the first context; only the tag, the scene folder and the type
			// names differ. The two Types arrays share no entry, so each game type matches one
			// variant's registrations.
			var smasholocoContext = new RegistrationContext(
				"cash_or_smash_smasholoco",
				"PickItemsBonus/CashOrSmashSmasholoco/game/scene_start@.object",
				"PickItemsBonus/CashOrSmashSmasholoco/game/scene@.object",
				"PickItemsBonus/CashOrSmashSmasholoco/game/scene_end@.object",
				"PickItemsBonus/CashOrSmashSmasholoco/game/scene_infoBtn@.object",
				new[]{"Smasholoco_mfe", "Smasholoco", "SmasholocoEvteriaQuest"});
			
			builder.Register(r => new CashOrSmashConfiguration(
					r.Resolve<IEventBusPublisher>(),
					smasholocoContext,
					r.Resolve<IBonusGameServiceV1Api>(),
					r.Resolve<IExecutionStrategies>(),
					r.Resolve<SceneFactory>(),
					r.Resolve<IBonusGameAnimationPlayerFactory>()))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", smasholocoContext.Types);
			
			builder.RegisterType<RulesInfoPopup>().ExternallyOwned();
			builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(r.Resolve<IOverlayFactory>(), r.Resolve<UIFactory>(), r.Resolve<IRemoteAssetsHandler>(), 
					smasholocoContext.AssetTag, smasholocoContext.RulesInfoPopupPath, ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
				.As<IBonusGamePopupProvider>()
				.WithMetadata("id", "rules_info")
				.WithMetadata("types", smasholocoContext.Types);
		}
	}
	
	/// <summary>
	/// Read-only bundle of per-variant settings that the configuration and popup provider
	/// registrations receive.
	/// </summary>
	public class RegistrationContext
	{
		/*
		 * Target asset tag (depends on server) 
		 * Used to obtain tag accordingly with list.
		 */
		public readonly string AssetTag;
		
		/*
		 * Paths to Popups.
		 */
		public readonly string StartPopupPath;
		public readonly string GamePopupPath;
		public readonly string EndPopupPath;
		public readonly string RulesInfoPopupPath;
		
		/*
		 * List of gameTypes (old/new versions of games).
		 * Used to obtain list accordingly with type.
		 */
		public readonly string[] Types;

		/// <summary>
		/// Stores the arguments as given, with no null or empty checks. Types keeps a reference to
		/// the caller's array, so later changes to that array show through here.
		/// </summary>
		public RegistrationContext( string assetTag, string startPopupPath, string gamePopupPath, string endPopupPath, string rulesInfoPopupPath, string[] types)
		{
			AssetTag = assetTag;
			StartPopupPath = startPopupPath;
			GamePopupPath = gamePopupPath;
			EndPopupPath = endPopupPath;
			RulesInfoPopupPath = rulesInfoPopupPath;
			Types = types;
		}
	}
}
