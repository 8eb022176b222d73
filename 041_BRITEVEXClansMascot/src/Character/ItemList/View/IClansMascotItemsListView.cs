/*
 * Contract for the item list view: it exposes its scene node, takes a data model, can center the
 * scroll on a row and redraw, raises buy clicks, and plays try-it tutorial steps.
 */
using System;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using Monosyne.Scene.V3.Widgets;
using System.Threading.Tasks;
using System.Threading;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
    public interface IClansMascotItemsListView
    {
        event Action<ClansMascotScrollItemModel> BuyButtonClicked;

        AbstractNode GetView { get; }
        void SetDataModel(IDataModel dataModel);
        void TryCenteringScrollByRowId(int itemRowId);
        void Invalidate();

        /// <summary>
        /// Each step that shows the mascot takes a callback that receives a container node, which
        /// the caller uses to move the mascot into the fade layer.
        /// </summary>
        Task ShowTryItBoughtTutorialFirstStep(CancellationToken disposeToken, ClansMascotScrollItemModel model,
            Action<ContainerNode> moveMascotToFadeAction);
        Task ShowTryItTutorialFistStep(CancellationToken disposeToken, ClansMascotScrollItemModel model,
            Action<ContainerNode> moveMascotToFadeAction);
        /// <summary>
        /// Unlike the other steps, the second takes no cancellation token.
        /// </summary>
        Task ShowTryItTutorialSecondStep(ClansMascotScrollItemModel model,
            Action<ContainerNode> moveMascotToFadeAction);
        /// <summary>
        /// The only step that returns a value: an item model for the caller to use.
        /// </summary>
        Task<ClansMascotScrollItemModel> ShowTryItTutorialThirdStep(CancellationToken disposeToken);
    }
}
