using System.Threading;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// The view context and canvas the poll popup is shown on, its params, the caller's stop token, and whether the
    /// show command waits for the popup's end.
    /// </summary>
    public interface IChoosePromoContext
    {
        IViewContext Context { get; }
        ContainerNode Canvas { get; }
        ChoosePromoParams Param { get; }
        CancellationToken Token { get; }
        bool WaitForResult { get; }
    }
}
