/*
 * Groups a spin response's five read-only models: spin, wins, respins, sticky icons and
 * progressives.
 */
namespace BRITEVEX.Machines.Networking.Model.Interface
{
    public interface ISpinResponse
    {
        ISpinModel Spin { get; }
        IAllWinModel AllWins { get; }
        IRespinModel Respin { get; }
        IStickyIconsModel StickyIcons { get; }
        IProgressiveModel Progressive{ get; }
    }
}
