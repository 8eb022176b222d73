/*
 * Carries the holder and the view context handed to a mascot loading animation presenter: the
 * holder-based presenter reads Holder, and the full-screen overlay presenter reads ViewContext.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    public class MascotLoadingAnimationParameters
    {
        public ContainerNode Holder { get; }
        public IViewContext ViewContext { get; }

        public MascotLoadingAnimationParameters(ContainerNode holder, IViewContext viewContext)
        {
            this.Holder = holder;
            this.ViewContext = viewContext;
        }
    }
}
