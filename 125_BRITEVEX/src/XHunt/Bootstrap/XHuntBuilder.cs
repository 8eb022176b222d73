/*
 * Builds the presentation root for one hunt screen and returns a root that yields a bool result.
 * Its dependencies come from the parent lifetime scope when it is constructed. Build stores the
 * given context and passes it to XHuntConfiguration.ConfigureBuilder, together with the payment
 * page template service and the scoped UI factory. That call fills the builder from which
 * XHuntRootPresenter is resolved.
 */
using PaymentPageTemplate.API;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.BottomPanel.Bootstrapper;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Loading.Interactor;
using BRITEVEX.XHunt.Loading.Presenter;
using BRITEVEX.XHunt.Payments.Bootstrapper;
using BRITEVEX.XHunt.Root.Presenter;
using BRITEVEX.XHunt.Root.Storage;
using BRITEVEX.XHunt.Triggers.Bootstrapper;
using Autofac;
using Monosyne.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Bootstrap
{
    internal class XHuntBuilder : IXHuntBuilder
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IScopedUiFactoryConfiguration _scopedUiFactory;
        private readonly ILifetimeScope _parentLifetimeScope;
        /// <summary>
        /// The scheduler is taken once from the thread environment and handed to every
        /// PresentationBuilder this instance creates.
        /// </summary>
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// Holds the context from the latest Build call, and each call overwrites it. The
        /// configuration lambda reads this field, not the Build parameter.
        /// </summary>
        private IXHuntContext _context;

        public XHuntBuilder(
            ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment,
            IPaymentPageTemplateService paymentPageTemplateService,
            IScopedUiFactoryConfiguration scopedUiFactory)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
            _paymentPageTemplateService = paymentPageTemplateService;
            _scopedUiFactory = scopedUiFactory;
        }

        public PresentationRootWithResult<bool> Build(IXHuntContext context)
        {
            _context = context;

            // Each call creates a new PresentationBuilder from the parent scope and scheduler. The
            // lambda supplies its registrations, and XHuntRootPresenter, which has a bool result,
            // is the root it resolves.
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(b => XHuntConfiguration.ConfigureBuilder(
                    b,
                    _context,
                    _paymentPageTemplateService,
                    _scopedUiFactory))
                .BuildWithResult<XHuntRootPresenter, bool>();
        }
    }
}
