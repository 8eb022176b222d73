/*
 * Builds a chain of IVkontakteSdk decorators in Autofac, each wrapping the previous one by name:
 * the SDK itself, then authorization synchronization, then the active object decorator on the
 * supplied scheduler, then exception wrapping, and last marshalling to the game's main thread
 * environment. Only the outermost marshall decorator is registered as the unnamed IVkontakteSdk,
 * so ordinary consumers get the whole chain and a call passes inward through every layer in the
 * reverse of that order. It also registers settings built from dynamic config and the login dialog
 * lifecycle provider.
 */
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Monosyne;
using Monosyne.Threading;
using XLog;
using SF.Common.Logging;
using SF.Common.ThridParty;
using BRITEVEX.AutofacExtensions;
using Vkontakte;
using Vkontakte.Api;
using VkontakteSdk = Vkontakte.VkontakteSdk;

namespace BRITEVEX.Social.Vkontakte.Bootstrap
{
    public class VkontakteModule : IModuleBootstrapper
    {
        private const string SynchronizationServiceName = "vk-auth-sync";
        private const string AuthorizationServiceName = "vk-auth";
        private const string FacadeServiceName = "vk-facade";
        private const string ActiveObjectDecoratorServiceName = "vk-aod";
        private const string WrapExceptionDecorator = "vk-wrap-exc";

        protected static readonly string SessionStoreName = "VkontakteSession";

        /// <summary>
        /// Passed to the active object decorator as a typed constructor argument.
        /// </summary>
        private readonly TaskScheduler _scheduler;

        public VkontakteModule(TaskScheduler scheduler)
        {
            _scheduler = scheduler;
        }

        public virtual void Register(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the single SDK instance when the
            // container is disposed.
            builder.RegisterType<VkontakteSdk>()
                .Named<IVkontakteSdk>(FacadeServiceName)
                .SingleInstance()
                .ExternallyOwned();

            builder.RegisterType<AuthorizationSynchronizationDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IVkontakteSdk>(FacadeServiceName))
                .Named<IVkontakteSdk>(SynchronizationServiceName)
                .SingleInstance();
            builder.RegisterType<VkontakteActiveObjectDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IVkontakteSdk>(SynchronizationServiceName))
                .WithParameter(TypedParameter.From(_scheduler))
                .Named<IVkontakteSdk>(ActiveObjectDecoratorServiceName)
                .SingleInstance();
            builder.RegisterType<VkontakteWrapExceptionDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IVkontakteSdk>(ActiveObjectDecoratorServiceName))
                .Named<IVkontakteSdk>(WrapExceptionDecorator)
                .SingleInstance();
            builder.RegisterType<VkontakteMarshallDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IVkontakteSdk>(WrapExceptionDecorator))
                .WithParameter(new ResolvedParameter((pi, c) => pi.ParameterType == typeof (IThreadEnvironment), (pi, c) => c.Resolve<Game>().Platform.MainThreadEnvironment))
                .As<IVkontakteSdk>()
                .SingleInstance();

            // With no lifetime set, this lambda runs again on every resolve and rereads the app id
            // from config each time.
            builder.Register(c => new VkontakteSettings(c.Resolve<DynamicConfig.IDynamicConfig>().Get<string>("vkontakte:app_id"), new ViewSettings()))
                .As<IVkontakteSettings>();

            #region Platform services

            builder.RegisterType<VkontakteLoginDialogLifecycleEventProvider>().As<IThirdPartyDialogLifecycleEventProvider>()
                .ExternallyOwned();

            #endregion
        }
    }
}
