/*
 * Wraps the room progress scene. The bar node is looked up by id when the components initialise,
 * and the two setters write the bar's numeric value and maximum. Dispose raises a Disposing event
 * before the base disposal runs.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Room.Progress.View
{
    [SF.Common.UI.SceneResourcePathPattern("SocialLiftModule/FloorFeature/game/Progress/scene{0}.object")]
    [SF.Common.UI.SceneResource("SocialLiftModule/FloorFeature/game/Progress/sceneBigBadBoss.object",
        ScreenConstructor.ContentSystem)]
    public class SocialRoomProgressView : UIControlV3, IPresenterView
    {
        public ProgressBarNode _progress_bar;
        /// <summary>
        /// The new keyword hides the base class's Disposing event; starting with an empty handler
        /// lets Dispose invoke it without a null check.
        /// </summary>
        public new event Action Disposing = () => { };

        public SocialRoomProgressView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode,
            contentManager)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised only when disposing is true, and before the base cleanup, so listeners
                // see the view before it is torn down.
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void SetProgressValue(float progress)
        {
            _progress_bar.Numeric.Value = progress;
        }

        public void SetProgressSize(float size)
        {
            _progress_bar.Numeric.Max = size;
        }

        protected override void InitializeComponents()
        {
            // The setters write through this field, so they depend on this lookup having run
            // during component initialisation.
            _progress_bar = _sceneObject.FindById<ProgressBarNode>("progress_bar");
            base.InitializeComponents();
        }
    }
}
