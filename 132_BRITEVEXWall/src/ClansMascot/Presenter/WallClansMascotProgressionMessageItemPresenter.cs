/*
 * Presents one scroll-list item for a mascot progression wall message. SetData stores the model
 * and at once writes three values into the view: the title and subtitle from its assets, and the
 * amount formatted with ToCommaSeparatedString. It does no loading and keeps no other state.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.ClansMascot.UI;
using BRITEVEX.Wall.Model.ClansMascot.Model;

namespace BRITEVEX.Wall.ClansMascot.Presenter
{
    public class WallClansMascotProgressionMessageItemPresenter : PresenterBase<IWallClansMascotProgressionMessageItem>,
        IDataView<WallClansMascotProgressionMessageModel>, IScrollItem
    {
        /// <summary>
        /// Starts as the Empty model and is replaced on each SetData call. The setters read only
        /// the current model.
        /// </summary>
        private WallClansMascotProgressionMessageModel _model = WallClansMascotProgressionMessageModel.Empty;

        public WallClansMascotProgressionMessageItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetData(WallClansMascotProgressionMessageModel model, int tag)
        {
            _model = model;
            
            // Each SetData rewrites all three texts, so a reused cell carries no text over from
            // its previous message.
            InitMessageData();
        }

        private void InitMessageData()
        {
            SetTitleText();
            SetSubtitleText();
            SetAmount();
        }

        private void SetTitleText()
        {
            View.SetTitleText(_model.AssetsModel.GetText("MainText"));
        }
        
        private void SetSubtitleText()
        {
            View.SetSubTitleText(_model.AssetsModel.GetText("ClansMascotSubTitleText"));
        }

        private void SetAmount()
        {
            View.SetProgressionAmountText(_model.Amount.ToCommaSeparatedString());
        }


        public void Dispose()
        {
            View.Dispose();
        }

        public IReadOnlyList<Monosyne.Components.GameComponent> Views => View.Views;

        public Monosyne.Size ItemSize => View.ViewItemSize;
    }
}
