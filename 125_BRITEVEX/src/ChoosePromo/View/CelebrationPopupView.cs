/*
 * Shows the celebration popup that lists the chosen promo variants. SetChoices lays the
 * ChoiceVariantModel items out in a uniform grid of CelebrationPopupItemView cells made through
 * UIFactory. It then shrinks the grid to fit the "PromoArea" node, centres it there, and switches
 * the choice container to its "ShowYourChoice" or "ShowLucyChoice" state. The close button closes
 * the popup with Unit.Nothing as its result. The other public methods post named events to the
 * close button's or the choice container's scene state machine.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.GridControl;
using SF.Common.View;
using BRITEVEX.ChoosePromo.Model;
using XLog;

namespace BRITEVEX.ChoosePromo.View
{
    [SceneResource("Popups/ChooseYourPromo/scenePopUpCelebrating@.object")]
    public class CelebrationPopupView : PopupV3<Monosyne.Unit>, ICelebrationPopupView
    {
        private const int MaxItemsWithOneRow = 2;
        private readonly UIFactory _uiFactory;

        private UniformGridLayout<CelebrationPopupItemView, ChoiceVariantModel> _grid;
        
        public ControlNode _promoArea;
        public ButtonNode _closeBtn;
        public ControlNode _choiceCon;
        public ContainerNode _txt_btn_enjoy_loc;
        public ContainerNode _txtYourChoice_loc;
        public ContainerNode _txtLucyChoice_loc;
        public BitmapTextNode _txt_btn_enjoy;
        public BitmapTextNode _txtYourChoice;
        public BitmapTextNode _txtLucyChoice;

        public CelebrationPopupView(ContainerNode node, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(node, contentManager)
        {
            // A click ends the popup without a result value.
            _closeBtn.Clicked += ()=> DoClose(Monosyne.Unit.Nothing);
            _uiFactory = uiFactory;
        }

        public void SetChoices(ChoiceVariantModel[] choices, bool isLucyChoices)
        {
            // Up to two choices sit in a single row, one column each. Beyond that the grid uses
            // two rows and ceil(n/2) columns. For example, 5 choices give ceil(2.5) = 3 columns by
            // 2 rows, which is 6 cells with one left empty.
            int columns = choices.Length <= MaxItemsWithOneRow
                ? choices.Length
                : (int)Math.Ceiling((float)choices.Length / MaxItemsWithOneRow);

            int rows = choices.Length <= MaxItemsWithOneRow
                ? 1
                : MaxItemsWithOneRow;

            // The grid starts with the promo area's bounds and calls the lambda to create each
            // cell view.
            _grid = new UniformGridLayout<CelebrationPopupItemView, ChoiceVariantModel>(Game, () => _uiFactory.CreateAndInitialize<CelebrationPopupItemView>())
            {
                Rows = rows,
                Columns = columns,
                Data = choices,
                BoundingRect = _promoArea.BoundingRect,
                Configuration = new UniformGridConfiguration()
            };

            // After RefreshGrid, the grid's BoundingRect is read as the size of its content.
            _grid.RefreshGrid();

            var maxContentSize = _grid.BoundingRect.Size();
            var maxSpace = _promoArea.BoundingRect.Size();

            var scaleByWidth = (float)maxSpace.Width / maxContentSize.Width;
            var scaleByHeight = (float)maxSpace.Height / maxContentSize.Height;

            // The smaller ratio fits both dimensions and keeps the aspect. For example, a 600×200
            // area and an 800×150 grid give 0.75 and 1.33, so the scale is 0.75. The grid is only
            // ever shrunk; one smaller than the area keeps its scale.
            var minScale = Math.Min(scaleByWidth, scaleByHeight);
            if (minScale < 1)
            {
                _grid.TransformModel.Scale = new Monosyne.Vector2D(minScale, minScale);
            }

            // The origin is set to the grid's centre, so scaling shrinks it around its middle, and
            // Position puts that centre at the promo area's midpoint.
            _grid.TransformModel.Origin = new Monosyne.Vector2D(_grid.BoundingRect.Width/2, _grid.BoundingRect.Height/2);
            _grid.TransformModel.Position = _promoArea.BoundingRect.GetMidpoint();

            _promoArea.AddChild(_grid);

            if (isLucyChoices)
            {
                ChoiceCon_ShowLucyChoice();
            }
            else
            {
                ChoiceCon_ShowYourChoice();
            }
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void ChoiceCon_Default()
        {
            _choiceCon.PostStateMachineEvent("default");
        }

        public void ChoiceCon_ShowYourChoice()
        {
            _choiceCon.PostStateMachineEvent("ShowYourChoice");
        }

        public void ChoiceCon_ShowLucyChoice()
        {
            _choiceCon.PostStateMachineEvent("ShowLucyChoice");
        }

        /// <summary>
        /// The text containers are searched under the close button and the choice container, so
        /// those two must be found first, and each text node is then found under its container.
        /// </summary>
        protected override void InitializeComponents()
        {
            _promoArea = _sceneObject.FindById<ControlNode>("PromoArea");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _choiceCon = _sceneObject.FindById<ControlNode>("ChoiceCon");
            _txt_btn_enjoy_loc = _closeBtn.FindById<ContainerNode>("txt_btn_enjoy_loc");
            _txtYourChoice_loc = _choiceCon.FindById<ContainerNode>("txtYourChoice_loc");
            _txtLucyChoice_loc = _choiceCon.FindById<ContainerNode>("txtLucyChoice_loc");
            _txt_btn_enjoy = _txt_btn_enjoy_loc.FindById<BitmapTextNode>("txt_btn_enjoy");
            _txtYourChoice = _txtYourChoice_loc.FindById<BitmapTextNode>("txtYourChoice");
            _txtLucyChoice = _txtLucyChoice_loc.FindById<BitmapTextNode>("txtLucyChoice");
            base.InitializeComponents();
        }
    }
}
