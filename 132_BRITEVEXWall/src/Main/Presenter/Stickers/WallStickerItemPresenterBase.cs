/*
 * Shared base for sticker list item presenters that a scrolling table creates and fills. SetData
 * shows the sticker image and a formatted send time. The item exposes its view's components and
 * size so the table can lay it out. The type parameters tie each subclass to a sticker view type
 * and a sticker message model type.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using SF.Common.Logging;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Stickers;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Components;
using Monosyne.MVC;

namespace BRITEVEX.Wall.Main.Presenter.Stickers
{
    public class WallStickerItemPresenterBase<TPresenterView, TWallStickerMessageModel> : PresenterBase<TPresenterView>,
        IDataView<TWallStickerMessageModel>, IScrollItem, IDisposable 
        where TPresenterView : class, IWallStickerItem
        where TWallStickerMessageModel : WallStickerMessageModel
    {
        protected WallStickerItemPresenterBase(PresenterParameters parameters): base(parameters)
        {
        }
        
        /// <summary>
        /// Virtual so that subclasses can add fields after calling this method.
        /// </summary>
        public virtual void SetData(TWallStickerMessageModel model, int tag)
        {
            View.SetStickerUrl(model.StickerImageModel.ImageUrl);
            UpdateDispatchedTime(model.TimestampMs);
        }

        private void UpdateDispatchedTime(long timestampMs)
        {
            // The timestamp is in milliseconds. The view supplies the "yesterday" and "days ago"
            // texts that the formatter uses.
            string dispatchTimeText = TimeFormatter.FormatTimeOrDays(timestampMs, 
                new TimeFormatter.TimeFormatterStrings(View.DispatchTimeTxtYesterdayText, View.DispatchTimeTxtDAgoText));
            View.SetMessageTime(dispatchTimeText);
        }

        public IReadOnlyList<Monosyne.Components.GameComponent> Views => View.Views;

        public Size ItemSize => View.ViewItemSize;
        
        /// <summary>
        /// Disposes the view this presenter wraps.
        /// </summary>
        public void Dispose()
        {
            View.Dispose();
        }
    }
}
