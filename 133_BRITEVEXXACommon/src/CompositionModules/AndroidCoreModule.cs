/*
 * Registers Android core device services. The main-thread environment passed in is stored under a
 * fixed name. The network monitor, proxy monitor, accelerometer factory and vibrator receive that
 * named environment as a constructor argument. All registrations are single instance except the
 * vibrator.
 */
using Autofac;
using Autofac.Core;
using Core.Device;
using Core.Device.Sensors;
using Core.Network;
using Core.Settings;
using Core.Threading;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class AndroidCoreModule : IModuleBootstrapper
	{
		/// <summary>
		/// The key that connects the named instance to each ResolvedParameter below. Renaming it in
		/// only one place would break those resolves.
		/// </summary>
		private const string MainThreadEnvironmentName = "MainThreadEnvironment";

		private readonly IThreadEnvironment _mainThreadEnvironment;

		public AndroidCoreModule(IThreadEnvironment mainThreadEnvironment)
		{
			_mainThreadEnvironment = mainThreadEnvironment;
		}

		public void Register(ContainerBuilder builder)
		{
			// Registered by name only, so a plain IThreadEnvironment dependency elsewhere does not
			// receive this instance.
			builder.RegisterInstance(_mainThreadEnvironment).Named<IThreadEnvironment>(MainThreadEnvironmentName)
				.SingleInstance();
			builder.RegisterType<NetworkStatusMonitor>().As<INetworkStatusMonitor>().
				WithParameter(ResolvedParameter.ForNamed<IThreadEnvironment>(MainThreadEnvironmentName)).SingleInstance();
			builder.RegisterType<ProxyStatusMonitor>().As<IProxyStatusMonitor>().
				WithParameter(ResolvedParameter.ForNamed<IThreadEnvironment>(MainThreadEnvironmentName)).SingleInstance();
			builder.RegisterType<ProxyConfigurator>().As<IProxyConfigurator>().SingleInstance();
			builder.RegisterType<AccelerometerFactory>().As<IAccelerometerFactory>().WithParameter(ResolvedParameter.ForNamed<IThreadEnvironment>(MainThreadEnvironmentName)).SingleInstance();
			// InstancePerDependency gives every consumer its own vibrator, while still sharing the
			// main-thread environment.
			builder.RegisterType<Vibrator>().As<IVibrator>().
				WithParameter(ResolvedParameter.ForNamed<IThreadEnvironment>(MainThreadEnvironmentName)).InstancePerDependency();
			// Secure key-value storage here is the stub type.
			builder.RegisterType<SecuredStorageStub>().As<ISecureKeyValueStorage>().SingleInstance();
		}
	}
}
