/*
 * Finds a ContainerNode by id inside the current view. It returns null and logs an error if the
 * view context is missing or no longer alive. Otherwise it searches the context's View with
 * FindById and logs the lookup.
 */
using Core.UI;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View.Communication;

namespace BRITEVEX.ClansMascot.Character.Command
{
    internal class GetFullMascotCharacterHolderCommand : IGetFullMascotCharacterHolderCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default
            .GetLogger(nameof(GetFullMascotCharacterHolderCommand));

        private readonly IObservableViewContext _observableViewContext;

        public GetFullMascotCharacterHolderCommand(IObservableViewContext observableViewContext)
        {
            _observableViewContext = observableViewContext;
        }

        public ContainerNode Execute(string containerId)
        {
            IViewContext viewContext = _observableViewContext.ViewContext;
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead");
                return null;
            }        
            
            // A direct cast, so a live context that is not an IViewContext<ContainerNode> throws
            // InvalidCastException instead of returning null.
            var viewContextWrapper = (IViewContext<ContainerNode>)viewContext;
            var holder =
                viewContextWrapper.View.FindById<ContainerNode>(containerId);

            Log.Info($"Clans Mascot lobby character container FindById. ContainerId={containerId}");
            
            // A missing holder is only logged; null is still returned, so callers must handle it.
            if (holder == null)
            {
                Log.Error($"Clans Mascot lobby character container with id:{containerId} is null.");
            }

            return holder;
        }
    }
}
