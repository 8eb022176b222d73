// The program's own class, written from its callers (Game478's coin-grab win popup derives from it): a show-popup popup with
// one button, the scene's button node of the id given; the machine's popup subscribes to it and closes itself.
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public class SimpleButtonPopup : DefaultShowPopupBase
    {
        protected readonly ButtonNode buttonNode;

        public SimpleButtonPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, string buttonId)
            : base(rootSceneObject, contentManager)
        {
            buttonNode = rootSceneObject.FindById<ButtonNode>(buttonId);
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
        }
    }
}
