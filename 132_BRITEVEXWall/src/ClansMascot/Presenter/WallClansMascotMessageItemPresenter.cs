/*
 * Presents one scroll-list item for a mascot-item-received wall message. SetData stores the model,
 * sets the item text from its assets at once, and then starts an unawaited load of the item's view
 * and name through the feature info provider. When the load finishes, its view is disposed and
 * dropped if the presenter was disposed in the meantime, or if SetData has since switched to a
 * different item. This keeps a reused list cell from showing a stale item.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.ClansMascot.UI;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using XLog;

namespace BRITEVEX.Wall.ClansMascot.Presenter
{
    public class WallClansMascotMessageItemPresenter : PresenterBase<IWallClansMascotMessageItem>,
        IDataView<WallClansMascotItemReceivedModel>, 
        IScrollItem
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallClansMascotMessageItemPresenter));

        private readonly IWallFeatureInfoProvider _featureInfoProvider;
        
        /// <summary>
        /// Holds the latest model from SetData. InitMascotItem compares against it after its await
        /// to detect that a newer item has been set.
        /// </summary>
        private WallClansMascotItemReceivedModel _model = WallClansMascotItemReceivedModel.Empty;

        public WallClansMascotMessageItemPresenter(
            PresenterParameters parameters,
            IWallFeatureInfoProvider featureInfoProvider
        ) : base(parameters)
        {
            _featureInfoProvider = featureInfoProvider;
        }

        public void SetData(WallClansMascotItemReceivedModel model, int tag)
        {
            // Without a provider, nothing is set, not even the text, and the previous model stays
            // in place.
            if (_featureInfoProvider == null)
            {
                Log.Error("Can't set wall feature info, because WallFeatureInfoProvider is null.");
                return;
            }
            
            _model = model;
            InitMascotItemText();
            // The load is fire-and-forget: SetData returns before the item view arrives, and
            // exceptions from the load are not observed here.
            _ = InitMascotItem();
        }

        private void InitMascotItemText()
        {
            View.SetText(_model.AssetsModel.GetText("ClansMascotItemText"));
        }

        private async Task InitMascotItem()
        {
            // Clearing the holder and the name first means a reused cell shows nothing, rather
            // than the old item, while the new one loads.
            View.GetMascotItemHolder.RemoveAllChildren();

            View.SetMascotItemNameText(string.Empty);
            
            var itemInfoModel = await _featureInfoProvider.Provide(_model.ItemId);

            if (itemInfoModel == null)
            {
                Log.Error("Wall feature mascot item info is null.");
                return;
            }

            //Dispose view object if Presenter was disposed before it inits
            if (IsDisposed)
            {
                itemInfoModel.ItemView?.Dispose();
                return;
            }

            //Skip if item view object was changed while it was requesting 
            if (itemInfoModel.ItemId != _model.ItemId)
            {
                Log.Info($"Downloaded ItemId is {itemInfoModel.ItemId}, but actual {_model.ItemId}.");
                itemInfoModel.ItemView?.Dispose();
                return;
            }

            // The holder now owns the item view, and the next load removes it through
            // RemoveAllChildren.
            View.GetMascotItemHolder.AddChild(itemInfoModel.ItemView);
            View.SetMascotItemNameText(itemInfoModel.ItemName);
        }

        public void Dispose()
        {
            View.Dispose();
        }

        public IReadOnlyList<Monosyne.Components.GameComponent> Views => View.Views;

        public Monosyne.Size ItemSize => View.ViewItemSize;
    }
}
