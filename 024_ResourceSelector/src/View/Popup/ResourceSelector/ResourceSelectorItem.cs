/*
 * Binds one package row in the resource selector list to its scene nodes. The constructor finds
 * the name text, the description control and the two buttons by node id. SetData fills them from a
 * ResourceSelectorPackageModel and remembers its Id, and each button click raises an event
 * carrying that Id. Dispose detaches the button handlers before the base disposal runs.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ResourceSelector.View.ViewDto.ResourceSelector;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;

namespace ResourceSelector.View.Popup.ResourceSelector
{
    [SceneResourceAttribute("Popups/ResourceSelector/sceneResourceSelectorItem.object", ScreenConstructor.Fhd, SceneVersion.V3)]
    public class ResourceSelectorItem : ScrollItemNode, IDataView<ResourceSelectorPackageModel>
    {
        private readonly BitmapTextNode _textItem;
        private readonly ControlNode _descItem;
        private readonly ButtonNode _changeButton;
        private readonly ButtonNode _resetButton;
        /// <summary>
        /// Id of the model last passed to SetData; both events report it, so they carry null until
        /// SetData has run.
        /// </summary>
        private string _id;

        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check.
        /// </summary>
        public event Action<string> ChangeClicked = c => { };
        public event Action<string> ResetClicked = c => { };

        public ResourceSelectorItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Each lookup takes the first view with the given id and then its first child of the
            // wanted type; First throws if no view has that id.
            _textItem = Views
                .Where(c => c.Id == "TextItem")
                .Cast<AbstractNode>()
                .First()
                .GetFirstChild<BitmapTextNode>();

            _descItem = Views
                .Where(c => c.Id == "Desc")
                .Cast<AbstractNode>()
                .First()
                .GetFirstChild<ControlNode>();

            _changeButton = Views
               .Where(c => c.Id == "ChangeButton")
               .Cast<AbstractNode>()
               .First()
               .GetFirstChild<ButtonNode>();

            _resetButton = Views
               .Where(c => c.Id == "ResetButton")
               .Cast<AbstractNode>()
               .First()
               .GetFirstChild<ButtonNode>();

            _changeButton.Clicked += ChangeButton_OnClicked;
            _resetButton.Clicked += ResetButton_OnClicked;
        }

        public void SetData(ResourceSelectorPackageModel model, int tag)
        {
            _id = model.Id;
            _textItem.TextLineRenderer.Text = model.Id;

            // Highlighted packages get the "changed" state and a text suffix: Version "2.1" with
            // Locale "en" gives "2.1 (en) (changed)", and unhighlighted gives "2.1 (en)".
            _descItem.PostStateMachineEvent(model.IsHighlighted ? "changed" : "default");
            _descItem.ChangeText(model.IsHighlighted ? $"{model.Version} ({model.Locale}) (changed)" : $"{model.Version} ({model.Locale})");
        }

        public override void Dispose()
        {
            _changeButton.Clicked -= ChangeButton_OnClicked;
            _resetButton.Clicked -= ResetButton_OnClicked;

            base.Dispose();
        }

        private void ChangeButton_OnClicked()
        {
            ChangeClicked(_id);
        }

        private void ResetButton_OnClicked()
        {
            ResetClicked(_id);
        }
    }
}
