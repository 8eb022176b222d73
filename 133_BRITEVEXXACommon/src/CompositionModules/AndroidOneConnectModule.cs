/*
 * Extends the shared OneConnect module with Android browser services and a session store. The base
 * registrations run first and the Android entries are added after them.
 */
using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using Browser.Ng.Android;
using Browser.Ng.Dialogs;
using OneConnect.Session;
using BRITEVEX.Shared.CompositionModules;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class AndroidOneConnectModule : OneConnectModuleBase
	{
		public AndroidOneConnectModule(TaskScheduler scheduler)
			: base(scheduler)
		{
		}

		public override void Register(ContainerBuilder builder)
		{
			// Runs first, so the entries below are added after the shared ones. Autofac then
			// resolves a duplicate service to the later, Android registration.
			base.Register(builder);
			builder.RegisterType<AndroidBrowserPlatformService>().As<IBrowserPlatformServices>().SingleInstance();
			// One storage object, keyed "OneConnectSessions", is shared by every resolve.
			builder.RegisterInstance(new SessionStorage<OneSession>("OneConnectSessions"))
				.As<ISessionStorage<OneSession>>();
			builder.RegisterType<AndroidExternalBrowser>().As<IExternalBrowser>().SingleInstance();
		}
	}
}
