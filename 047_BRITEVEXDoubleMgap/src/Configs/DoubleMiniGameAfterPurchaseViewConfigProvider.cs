/*
 * Hands out the single config instance injected at construction. Every GetConfig call returns that
 * same object, so all callers share its arrays.
 */
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.DoubleMgap.Configs
{
    public class DoubleMiniGameAfterPurchaseViewConfigProvider : IDoubleMiniGameAfterPurchaseViewConfigProvider
    {
        private readonly CommandFactory _commandFactory;
        private readonly DoubleMiniGameAfterPurchaseViewConfig _config;

        public DoubleMiniGameAfterPurchaseViewConfigProvider(CommandFactory commandFactory,
            DoubleMiniGameAfterPurchaseViewConfig config)
        {
            _commandFactory = commandFactory;
            _config = config;
        }

        public IDoubleMiniGameAfterPurchaseViewConfig GetConfig() => _config;
    }
}
