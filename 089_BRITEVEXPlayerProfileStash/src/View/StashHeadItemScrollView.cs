/*
 * Header row of the stash scroll list, holding a stash title and an info button. A click on the
 * info button raises ButtonClicked with true. SetData ignores its model, because
 * StashHeaderViewModel carries no data. The constructor subscribes to _btnInfo, so the button must
 * already be found when the constructor body runs.
 */
using System;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using XLog;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    /// <summary>
    /// Has no members, so SetData has nothing to read from it.
    /// </summary>
    public class StashHeaderViewModel
    {
    }
    
    [SceneResource("PlayersProfile/Popup/Stash/sceneHead.object")]
    public class StashHeadItemScrollView : ScrollItemResizableNode, IDataView<StashHeaderViewModel>, IProfileViewButton<bool>
    {
        public event Action<bool> ButtonClicked;
        public ButtonNode _btnInfo;
        [UsedImplicitly] public BitmapTextNode _txtStash;

        public AbstractNode SceneObject => _sceneObject;

        public StashHeadItemScrollView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnInfo.Clicked += BtnInfoOnClicked;
        }
        
        private void BtnInfoOnClicked()
        {
            // Always passes true, whatever the button state.
            ButtonClicked(true);
        }

        public void SetData(StashHeaderViewModel models, int tag)
        {
        }

        [UsedImplicitly]
        public void BtnInfo_Up()
        {
            _btnInfo.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _txtStash = _sceneObject.FindById<BitmapTextNode>("txtStash");
            // The lookup id starts with a capital letter, BtnInfo, while the title id is txtStash;
            // the ids must match the scene exactly.
            _btnInfo =  _sceneObject.FindById<ButtonNode>("BtnInfo");
            
            base.InitializeComponents();
        }

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(StashHeadItemScrollView));
    }
}
