/*
 * Registers the referral invite feature with Autofac. The registrations cover a single starter
 * exposed as IFeatureModuleStartable and the controller it builds. They also cover the event bus
 * share command and its binder, the sharing helpers and the analytics wrapper.
 * FtueReferralRewardStarter reports its feature only by the string id ReferralInvite, with an
 * empty enum feature list. It builds FtueReferralRewardController with the view context it is
 * given.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using Core.Storage;
using EventBus.Extensions.Commands;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.EventBusExtensions.Registration;
using BRITEVEX.FtueReferralReward.Analytics;
using BRITEVEX.FtueReferralReward.Bootstrap.Commands;
using BRITEVEX.FtueReferralReward.Sharing;
using BRITEVEX.Segmentation.API;
using SF.Common.Utils;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params.Analytics;
using BRITEVEX.FtueReferralReward.API;
using XLog;

namespace BRITEVEX.FtueReferralReward.Bootstrap
{
	public class FtueReferralRewardModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			Configuration(builder);
		}

		public static void Configuration(ContainerBuilder builder)
		{
			builder.RegisterType<FtueReferralRewardStarter>().As<IFeatureModuleStartable>().SingleInstance();
			// ExternallyOwned keeps Autofac from disposing the controller; disposal is left to the
			// code that creates it through the controller factory.
			builder.RegisterType<FtueReferralRewardController>().ExternallyOwned();

			// With no lifetime given, each resolve of the command gets a new instance, while the
			// binder is a single shared instance.
			builder.RegisterType<ShareReferralInvitationLinkEventBusCommand>().AsSelf().As<IEventBusCommand>();
			builder.RegisterType<FtueReferralRewardCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();

			builder.RegisterType<InviteReferralUserCommand>().As<IInviteReferralUserCommand>();
			builder.RegisterType<OneLinkBuilder>().As<IOneLinkBuilder>();
			// Any IDirectory constructor parameter of ShareLinkCommand receives the directory
			// registered under the name "ImageCacheDirectory" instead of the default IDirectory.
			builder.RegisterType<ShareLinkCommand>().As<IShareLinkCommand>()
				.WithParameter(new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IDirectory), (pi, ctx) => ctx.ResolveNamed<IDirectory>("ImageCacheDirectory")));

			builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

			builder.RegisterType<FtueReferralInviteAnalytics>().As<IFtueReferralInvateAnalytics>();
		}
	}

	public class FtueReferralRewardStarter : FeatureModuleStarterBase
	{
		public FtueReferralRewardStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
			: base(modulesOrchestrator, threadEnvironment) { }

		/// <summary>
		/// Returns a new empty list on each read, since this feature is identified only by its
		/// string id.
		/// </summary>
		public override IEnumerable<GameFeature> Features { get { return new List<GameFeature>(); } }

		public override IEnumerable<GameFeatureString> FeaturesString { get { return new [] { GameFeatureString.ReferralInvite }; } }

		protected override string FeatureName { get { return "FtueReferralReward"; } }

		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			return controllerFactory.CreateEx<FtueReferralRewardController>().WithContext(viewContext).Build();
		}
	}
}
