/*
 * Scroll-list tile for one feature mode, driving three scene nodes through named state-machine
 * events. When the list calls SetData, the tile marks its own selected state and raises
 * SelectionUpdated. The item presenter handles that event by setting the title and the "new"
 * label. Clearing the label also publishes a removal event with the tile's id.
 */
using EventBus;
using Monosyne.Ext;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using System;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.Presenter;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;

namespace BRITEVEX.ChooseYourOwnFeature.View
{
    /// <summary>
    /// Bound to a scene resource through the attribute; its nodes are resolved in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("LucysCruise/sceneButtonsItems.object", ScreenConstructor.Codegen, ContentSystem.Scenes.SceneVersion.V46)]
    public class ChooseYourOwnFeatureSelectorItemView : ScrollItemNode,
        IChooseYourOwnFeatureSelectorItemView, SF.Common.UI.ModelView.IDataView<ChooseYourOwnFeatureItemModel>
    {
        /// <summary>
        /// Used only to publish the remove-new-label event.
        /// </summary>
        private readonly IEventBusService _eventBusService;
        #region fields
        /// <summary>
        /// Node handles that InitializeComponents fills by scene id; they are null until then.
        /// </summary>
        public WidgetNode _btnFeatureName;
        public ControlNode _featureModesTitles;
        public ControlNode _featureModesNewLabel;
        #endregion

        #region properties
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even with no subscriber.
        /// </summary>
        public event Action<ChooseYourOwnFeatureItemModel> SelectionUpdated = a => { };
        #endregion

        #region constructor & destructors
        public ChooseYourOwnFeatureSelectorItemView(ContainerNode node, IHierarchicContentManager contentManager,
            IEventBusService eventBusService)
            : base(node, contentManager)
        {
            _eventBusService = eventBusService;
        }

        public event Action Disposing;
        #endregion

        #region methods
        public void ChangeText(string textId)
        {
            // Posts any state name, such as those from the presenter's GetTitleId; it must name a
            // state on the title node.
            _featureModesTitles.PostStateMachineEvent(textId);
        }

        /// <summary>
        /// The tag is unused; the selected look is applied here, and the presenter applies it again
        /// when it handles the event.
        /// </summary>
        public void SetData(ChooseYourOwnFeatureItemModel model, int tag)
        {
            MarkSelected(model);
            SelectionUpdated(model);
        }

        /// <summary>
        /// The label shows only when the model is new and not selected. Any other call resets the
        /// label and clears the model's flag. It also publishes the removal event with the id, even
        /// when the tile never had a label.
        /// </summary>
        public void UpdateNewLabel(ChooseYourOwnFeatureItemModel model)
        {
            if (model.HasNewLabel && !model.IsSelected)
            {
                FeatureModesNewLabel_Show();
                return;
            }

            FeatureModesNewLabel_Default();
            model.HasNewLabel = false;
            _eventBusService.Publish(ChooseYourOwnFeatureConstants.RemoveNewLabelTopic,
                ChooseYourOwnFeatureConstants.RemoveNewLabelEvent, model.Id);
        }

        /// <summary>
        /// Chooses the "selected" or "default" state of the name button from the model's
        /// IsSelected.
        /// </summary>
        public void MarkSelected(ChooseYourOwnFeatureItemModel model)
        {
            if (model.IsSelected)
            {
                BtnFeatureName_Selected();
                return;
            }

            BtnFeatureName_Default();
        }
        #endregion

        #region overrides
        /// <summary>
        /// Raises Disposing after the base disposal has run.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Disposing();
        }
        #endregion

        #region statemachine methods
        /// <summary>
        /// The methods in this region each post one fixed state name to one node; the title states
        /// cover modes 0 to 11, plain and with the "s" suffix.
        /// </summary>
        public void BtnFeatureName_Default()
        {
            _btnFeatureName.PostStateMachineEvent("default");
        }

        public void BtnFeatureName_Selected()
        {
            _btnFeatureName.PostStateMachineEvent("selected");
        }

        public void FeatureModesTitles_Default()
        {
            _featureModesTitles.PostStateMachineEvent("default");
        }

        public void FeatureModesTitles_FeatureMode0()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode0");
        }

        public void FeatureModesTitles_FeatureMode0s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode0s");
        }

        public void FeatureModesTitles_FeatureMode1()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode1");
        }

        public void FeatureModesTitles_FeatureMode1s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode1s");
        }
        public void FeatureModesTitles_FeatureMode2()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode2");
        }

        public void FeatureModesTitles_FeatureMode2s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode2s");
        }
        public void FeatureModesTitles_FeatureMode3()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode3");
        }

        public void FeatureModesTitles_FeatureMode3s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode3s");
        }
        public void FeatureModesTitles_FeatureMode4()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode4");
        }

        public void FeatureModesTitles_FeatureMode4s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode4s");
        }
        public void FeatureModesTitles_FeatureMode5()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode5");
        }

        public void FeatureModesTitles_FeatureMode5s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode5s");
        }
        public void FeatureModesTitles_FeatureMode6()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode6");
        }

        public void FeatureModesTitles_FeatureMode6s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode6s");
        }
        public void FeatureModesTitles_FeatureMode7()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode7");
        }

        public void FeatureModesTitles_FeatureMode7s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode7s");
        }
        public void FeatureModesTitles_FeatureMode8()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode8");
        }

        public void FeatureModesTitles_FeatureMode8s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode8s");
        }
        public void FeatureModesTitles_FeatureMode9()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode9");
        }

        public void FeatureModesTitles_FeatureMode9s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode9s");
        }
        public void FeatureModesTitles_FeatureMode10()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode10");
        }

        public void FeatureModesTitles_FeatureMode10s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode10s");
        }
        public void FeatureModesTitles_FeatureMode11()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode11");
        }

        public void FeatureModesTitles_FeatureMode11s()
        {
            _featureModesTitles.PostStateMachineEvent("featureMode11s");
        }

        /// <summary>
        /// Resets the "new" label to its default state, the one UpdateNewLabel uses to hide it.
        /// </summary>
        public void FeatureModesNewLabel_Default()
        {
            _featureModesNewLabel.PostStateMachineEvent("default");
        }

        public void FeatureModesNewLabel_Show()
        {
            _featureModesNewLabel.PostStateMachineEvent("show");
        }

        #endregion

        #region init methods
        /// <summary>
        /// Looks up the three nodes before the base initialisation runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _btnFeatureName = _sceneObject.FindById<WidgetNode>("btnFeatureName");
            _featureModesTitles = _sceneObject.FindById<ControlNode>("featureModesTitles");
            _featureModesNewLabel = _sceneObject.FindById<ControlNode>("featureModesNewLabel");

            base.InitializeComponents();
        }
        #endregion methods
    }
}
