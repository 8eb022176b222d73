/*
 * Wraps a scene node holding one flash item; Show and Hide forward to show and hide events posted
 * to that item's state machine.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{
    [SceneResource("SlotoCardsBingo/MainGame/sceneStreakFlash.object")]
    public class BingoStreakFlash : UIControlV3, IBingoStreakFlash   
    {
        public ControlNode _streakFlashItem;

        public BingoStreakFlash(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// Detaches from its parent, such as the container BingoStreakAnimation added it to, before
        /// base teardown runs.
        /// </summary>
        protected override void OnDeinitialize()
        {
            this.DetachFromParent();
            base.OnDeinitialize();
        }

        public void Show()
        {
            StreakFlashItem_Show();
        }

        public void Hide()
        {
            StreakFlashItem_Hide();
        }

        public void StreakFlashItem_Hide()
        {
            _streakFlashItem.PostStateMachineEvent("hide");
        }

        public void StreakFlashItem_Show()
        {
            _streakFlashItem.PostStateMachineEvent("show");
        }

        /// <summary>
        /// _streakFlashItem stays null until this runs, so Show and Hide must not be called
        /// earlier.
        /// </summary>
        protected override void InitializeComponents()
        {
            _streakFlashItem = _sceneObject.FindById<ControlNode>("StreakFlashItem");
            base.InitializeComponents();
        }
    }
}
