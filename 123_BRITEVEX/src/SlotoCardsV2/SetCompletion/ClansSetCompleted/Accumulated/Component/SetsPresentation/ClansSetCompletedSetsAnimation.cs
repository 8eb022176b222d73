/*
 * Drives the accumulated clans popup's list of completed sets through a multiple-items
 * presentation. AttachToView binds the presentation to the popup's sets container and keeps the
 * popup's scene game. Initialize configures a bottom-to-top linear layout and hands over the sets
 * plus a callback that builds an item for a set. ShowCompletedSets then runs the presentation, and
 * Deinitialize and DetachFromView undo the setup. AttachToView must run before the presentation
 * invokes the callback, because the callback reads the stored scene game.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Settings;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.Factory;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using XLog;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation
{
    internal class ClansSetCompletedSetsAnimation : IClansSetCompletedSetsAnimation
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansSetCompletedSetsAnimation), null);

        //========================================
        private const float OverlapItemsFactor = 0.0F;
        //========================================

        private readonly IMultipleItemsPresentation _multipleItemsPresentation;

        private readonly IClansSetCompletedSetsItemFactory _itemFactory;
        /// <summary>
        /// Set by AttachToView and not cleared by DetachFromView; it is read each time the item
        /// callback runs.
        /// </summary>
        private Game _sceneGame;

        //========================================

        public ClansSetCompletedSetsAnimation(IMultipleItemsPresentation multipleItemsPresentation,
            IClansSetCompletedSetsItemFactory itemFactory)
        {
            _multipleItemsPresentation = multipleItemsPresentation;

            _itemFactory = itemFactory;
        }

        //========================================

        #region IClansSetCompletedSetsAnimation

        public void AttachToView(IClansSetCompletedAccumulatedPopup accumulatedSetsPopup)
        {
            _multipleItemsPresentation.Attach(accumulatedSetsPopup.SetsContainer);
            _sceneGame = accumulatedSetsPopup.SceneGame;
        }

        public void DetachFromView()
        {
            _multipleItemsPresentation.Dettach();
        }

        public void Initialize(SetCompletionInfo[] completedSets)
        {
            // The linear-specific enum values are cast to the general presentation and appearance
            // enum types that the settings constructor takes. The overlap factor is zero and the
            // last argument is a fixed 60.
            var settings = new MultipleItemsPresentationLinearSettings(
                (MultipleItemsPresentationType)MultipleItemsPresentationLinearType.BottomToTop,
                (MultipleItemsAppearanceType)MultipleItemsLinearAppearanceType.
                    PreviousFaded, OverlapItemsFactor, 60F);

            _multipleItemsPresentation.Configure(settings);

            // The presentation calls this callback with a SetCompletionInfo from completedSets to
            // obtain that set's item. The item is built by the factory against the scene game
            // stored at attach time.
            _multipleItemsPresentation.Initialize(completedSets,
                x =>
                {
                    var uiElement = _itemFactory.CreateItem(x, _sceneGame);

                    return uiElement;
                });
        }

        public void Deinitialize()
        {
            _multipleItemsPresentation.Deinitialize();
        }

        public Task<Unit> ShowCompletedSets()
        {
            return _multipleItemsPresentation.ShowPresentation();
        }

        #endregion
    }
}
