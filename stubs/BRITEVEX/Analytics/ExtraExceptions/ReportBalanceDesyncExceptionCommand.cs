// Stand-in for the framework's balance desync report (BRITEVEX.Analytics.ExtraExceptions.ReportBalanceDesyncExceptionCommand):
// the balance values that broke the balance's rules go to the event stream as one event; the module registers it for
// the command factory (125's MachinesCompositionModule registers it too, once that part is in the build).
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventStreaming;

namespace BRITEVEX.Analytics.ExtraExceptions
{
    public class ReportBalanceDesyncExceptionCommand
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public ReportBalanceDesyncExceptionCommand(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void Execute(string displayBalance, string realBalance, string delta, string reservedDelta)
        {
            _analytics.LogEvent(new EventStreamEvent("BalanceDesyncException")
            {
                Fields = new[]
                {
                    new KeyValuePair<string, string>("displayBalance", displayBalance),
                    new KeyValuePair<string, string>("realBalance", realBalance),
                    new KeyValuePair<string, string>("delta", delta),
                    new KeyValuePair<string, string>("reservedDelta", reservedDelta)
                }
            });
        }
    }

    public class ExtraExceptionsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ReportBalanceDesyncExceptionCommand>().PreserveExistingDefaults();
        }
    }
}
