/*
 * Title row for one news-feed item in a scroll list. SetData maps the model onto the button's
 * state machines in a fixed order: selected or default from IsSelected, then the unread indicator
 * (only for an in-app item with no views yet), then the inner-circle indicator, which can override
 * the unread one. After that it raises ModelUpdated. Title text changes go through
 * ChangeTitleText, which remembers the last text it applied. The loading and bonus strings are
 * read from their own text nodes in the scene. The constructor body reads _txtNewsName, so
 * InitializeComponents must have filled the node fields before that body runs.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;
using Monosyne.Scene.V3.Widgets;
using SF.Async;
using SF.Common.UI;
using SF.Common.UI.Localization.API;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.View;

namespace BRITEVEX.NewsFeed.View
{
    /// <summary>
    /// The ids that InitializeComponents looks up must exist in this scene resource.
    /// </summary>
    [SceneResource("NewsFeed/sceneButtonsItems.object")]
    public class NewsFeedMessageTitleItem
        : ScrollItemNode,
          IDataView<NewsFeedItemModelBase>,
          INewsFeedItemTitleView
    {
        /// <summary>
        /// Last text written to _txtNewsName. It starts empty, so a first ChangeTitleText call with
        /// an empty string changes nothing on screen.
        /// </summary>
        private string _currentTitleText;
        
        /// <summary>
        /// Scene nodes assigned only in InitializeComponents, each found by id under its parent
        /// node.
        /// </summary>
        public WidgetNode _btnNewsName;
        public ControlNode _viewsNotification;
        public ControlNode _viewsNotificationPRAS;
        public ContainerNode _txtNewsName_loc;
        public ProgressBarNode _progress;
        public SpriteNode _inner_circle_loc;
        public ContainerNode _texts;
        public MultilineBitmapTextNode _txtNewsName;
        public MultilineBitmapTextNode _txtNewsName_loading;
        public MultilineBitmapTextNode _txtNewsName_newsFeedBonus;

        /// <summary>
        /// Empty default handlers let these events be raised without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<NewsFeedItemModelBase> ModelUpdated = _ => { };

        public NewsFeedMessageTitleItem(AbstractNode node, IHierarchicContentManager contentManager, IDynamicFontBuilder fontBuilder)
            : base(node, contentManager)
        {
            _currentTitleText = string.Empty;
            
            // Applies the news-feed dynamic font to the title node, which must already be found.
            fontBuilder.Build(_txtNewsName, DynamicFontType.NewsFeed);
        }

        /// <summary>
        /// Rendered text of the loading text node, which SetLoadingTextToTitle copies into the
        /// title.
        /// </summary>
        public string TxtNewsNameLoadingText
        {
            get { return _txtNewsName_loading.GetVisualText(); }
        }

        public string TxtNewsNameNewsFeedBonusText
        {
            get { return _txtNewsName_newsFeedBonus.GetVisualText(); }
        }

        public IFramePulse FramePulse
        {
            get { return _progress.FramePulse; }
        }

        public ProgressBarNode Progress
        {
            get { return _progress; }
        }

        /// <summary>
        /// Order matters: MarkIndicator must run before InnerCircleIndication, because the latter
        /// may clear the indicator that MarkIndicator just showed.
        /// </summary>
        public void SetData(NewsFeedItemModelBase model, int tag)
        {
            MarkSelected(model);
            MarkIndicator(model);
            InnerCircleIndication(model.IsInnerCircle);
            // Raised last, so subscribers see the row already restyled for this model.
            ModelUpdated(model);
        }

        public void ChangeTitleText(string newText)
        {
            // Skips repeated writes: two calls with the same text update the node only once. The
            // static string.Equals compares ordinally and treats two nulls as equal.
            if (!string.Equals(_currentTitleText, newText))
            {
                _currentTitleText = newText;
                TextHelpers.ChangeText(_txtNewsName, newText);
            }
        }

        public void SetNewsFeedBonusTextToTitle()
        {
            ChangeTitleText(TxtNewsNameNewsFeedBonusText);
        }

        public void SetLoadingTextToTitle()
        {
            ChangeTitleText(TxtNewsNameLoadingText);
        }

        /// <summary>
        /// base.Dispose runs before Disposing is raised.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Disposing();
        }

        private void MarkSelected(NewsFeedItemModelBase model)
        {
            if (model.IsSelected)
            {
                BtnNewsName_Selected();
                return;
            }

            BtnNewsName_Default();
        }

        /// <summary>
        /// Shows the indicator only for a NewsFeedInAppItemModel whose ViewCount is exactly 0. Any
        /// other model type, or any other count, turns it off.
        /// </summary>
        private void MarkIndicator(NewsFeedItemModelBase model)
        {
            var inAppModel = model as NewsFeedInAppItemModel;
            if (inAppModel != null)
            {
                if (inAppModel.ViewCount == 0)
                {
                    TurnOnIndicator();
                    return;
                }
            }

            TurnOffIndicator();
        }

        /// <summary>
        /// When true, the regular indicator is emptied and the PRAS one is shown. For example, an
        /// in-app model with ViewCount 0 and IsInnerCircle true first shows viewsNotification, then
        /// has it emptied here. When false, only PRAS is emptied and the regular indicator keeps
        /// the state MarkIndicator set.
        /// </summary>
        private void InnerCircleIndication(bool innerCircle)
        {
            if (innerCircle)
            {
                ViewsNotification_EmptyNotification();
                ViewsNotificationPRAS_ShowNotification();
                return;
            }

            ViewsNotificationPRAS_EmptyNotification();
        }

        private void TurnOnIndicator()
        {
            ViewsNotification_ShowNotification();
        }

        private void TurnOffIndicator()
        {
            ViewsNotification_EmptyNotification();
        }

        #region Generated Node Accessory

        // Node: widget
        // Path: btnNewsName
        // Type: WidgetNode

        public void BtnNewsName_Default()
        {
            // Event names posted here must match the states defined for btnNewsName in the scene
            // file.
            _btnNewsName.PostStateMachineEvent("default");
        }

        public void BtnNewsName_Selected()
        {
            _btnNewsName.PostStateMachineEvent("selected");
        }

        // Node: widget
        // Path: btnNewsName/viewsNotification
        // Type: ControlNode

        public void ViewsNotification_ShowNotification()
        {
            _viewsNotification.PostStateMachineEvent("showNotification");
        }

        public void ViewsNotification_EmptyNotification()
        {
            _viewsNotification.PostStateMachineEvent("emptyNotification");
        }

        // Node: mock
        // Path: btnNewsName/viewsNotificationPRAS
        // Type: ControlNode

        public void ViewsNotificationPRAS_EmptyNotification()
        {
            _viewsNotificationPRAS.PostStateMachineEvent("emptyNotification");
        }

        public void ViewsNotificationPRAS_ShowNotification()
        {
            _viewsNotificationPRAS.PostStateMachineEvent("showNotification");
        }

        // Node: widget
        // Path: btnNewsName/txtNewsName_loc
        // Type: ContainerNode

        // Node: container
        // Path: btnNewsName/progress
        // Type: ProgressBarNode

        // Node: widget
        // Path: btnNewsName/viewsNotificationPRAS/inner_circle_loc
        // Type: SpriteNode

        // Node: mock
        // Path: btnNewsName/txtNewsName_loc/texts
        // Type: ContainerNode

        // Node: mock
        // Path: btnNewsName/txtNewsName_loc/txtNewsName
        // Type: MultilineBitmapTextNode

        // Node: mock
        // Path: btnNewsName/txtNewsName_loc/texts/txtNewsName_loading
        // Type: MultilineBitmapTextNode

        // Node: mock
        // Path: btnNewsName/txtNewsName_loc/texts/txtNewsName_newsFeedBonus
        // Type: MultilineBitmapTextNode

        protected override void InitializeComponents()
        {
            // Lookups are nested, each child searched under its parent, so every parent must be
            // assigned before its children are looked up.
            _btnNewsName = _sceneObject.FindById<WidgetNode>("btnNewsName");
            _viewsNotification = _btnNewsName.FindById<ControlNode>("viewsNotification");
            _viewsNotificationPRAS = _btnNewsName.FindById<ControlNode>("viewsNotificationPRAS");
            _txtNewsName_loc = _btnNewsName.FindById<ContainerNode>("txtNewsName_loc");
            _progress = _btnNewsName.FindById<ProgressBarNode>("progress");
            _inner_circle_loc = _viewsNotificationPRAS.FindById<SpriteNode>("inner_circle_loc");
            _texts = _txtNewsName_loc.FindById<ContainerNode>("texts");
            _txtNewsName = _txtNewsName_loc.FindById<MultilineBitmapTextNode>("txtNewsName");
            _txtNewsName_loading = _texts.FindById<MultilineBitmapTextNode>("txtNewsName_loading");
            _txtNewsName_newsFeedBonus = _texts.FindById<MultilineBitmapTextNode>("txtNewsName_newsFeedBonus");

            // Runs after all fields are set, so base initialisation can already use them.
            base.InitializeComponents();
        }

        #endregion
    }
}
