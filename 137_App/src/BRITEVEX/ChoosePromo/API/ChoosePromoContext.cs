/*
 * Holds the inputs of the poll show command, which ChoosePromoShowCommandsProxy sends; each value
 * is set once in the constructor and never changes.
 */
using System.Threading;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ChoosePromo.API
{
    public class ChoosePromoContext : IChoosePromoContext
    {
        /// <summary>
        /// waitForResult defaults to false, so a caller must pass true for the command to wait for
        /// the popup's end.
        /// </summary>
        public ChoosePromoContext(IViewContext context, ContainerNode canvas, ChoosePromoParams param, CancellationToken token, bool waitForResult = false)
        {
            Context = context;
            Canvas = canvas;
            Param = param;
            Token = token;
            WaitForResult = waitForResult;
        }

        public IViewContext Context { get; }
        public ContainerNode Canvas { get; }
        public ChoosePromoParams Param { get; }
        public CancellationToken Token { get; }
        public bool WaitForResult { get; }
    }
}
