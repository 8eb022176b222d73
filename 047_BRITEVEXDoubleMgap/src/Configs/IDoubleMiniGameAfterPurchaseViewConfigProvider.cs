/*
 * Supplies the view layout config to its consumers.
 */
namespace BRITEVEX.DoubleMgap.Configs
{
    public interface IDoubleMiniGameAfterPurchaseViewConfigProvider
    {
        IDoubleMiniGameAfterPurchaseViewConfig GetConfig();
    }
}
