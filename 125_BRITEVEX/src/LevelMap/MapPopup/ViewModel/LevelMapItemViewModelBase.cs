/*
 * Base state for one level on the popup map: its number, location, status and a per-instance id
 * used as its hash code. Each item belongs to a popup model, set by that model's constructor, and
 * uses it to find its neighbours and to tell whether it is the last or the progress level. The
 * scroll container and the item view are attached separately. The view is shown only when one is
 * attached and the container is empty, and detaching takes it out of the container. A lifetime
 * token can be activated and deactivated, and Dispose drops every link.
 */
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.Localization.API;
using System;
using System.Threading;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public abstract class LevelMapItemViewModelBase
    {
        /// <summary>
        /// Shared counter for _id. Each constructor increments it before use, so ids start at 1 and
        /// differ for every instance made in a run.
        /// </summary>
        private static int idIncrement;

        public readonly int Level;
        public readonly float Location;
        public readonly string Status;

        public int CurveSegmentId;

        private readonly int _id;
        private readonly LevelMapItemLifetime _token;
        private bool _setStateAutomatically;

        public abstract LevelMapLevelType LevelType { get; }

        /// <summary>
        /// Must be set before PrevLevel, NextLevel, IsProgressLevel or IsLast are read.
        /// </summary>
        internal LevelMapPopupViewModel PopupModel;

        protected LevelMapItemViewModelBase(int level, string status, float location)
        {
            Level = level;
            Location = location;
            Status = status;

            _id = ++idIncrement;
            _token = new LevelMapItemLifetime();
        }

        /// <summary>
        /// Levels are numbered from 1 and found by number, so the first level has no previous level
        /// and the last has no next; both give null.
        /// </summary>
        public LevelMapItemViewModelBase PrevLevel => PopupModel.TryGetModelByLevel(Level - 1);
        public LevelMapItemViewModelBase NextLevel => PopupModel.TryGetModelByLevel(Level + 1);
        public bool IsProgressLevel => PopupModel.ProgressLevel == Level;
        public ILevelMapItem Item { get; private set; }
        public ILevelMapScrollContainer ItemContainer { private set; get; }

        /// <summary>
        /// True when the level number equals the level count, e.g. level 10 of 10.
        /// </summary>
        public bool IsLast => PopupModel.LevelsModels.Length == Level;
        
        public CancellationToken LifetimeToken => _token.LifetimeToken;
        public bool IsLifetimeActivated => _token.IsActivated;

        public bool SetStateAutomatically => _setStateAutomatically;

        public void HandleExternalTouch(Point touchPoint)
        {
            if (Item != null)
            {
                Item.HandleExternalTouch(touchPoint);
            }
        }

        public void Activate()
        {
            _token.Activate();
        }

        public void AttachContainer(ILevelMapScrollContainer scrollItem)
        {
            ItemContainer = scrollItem;
        }

        public void AttachItemView(ILevelMapItem item)
        {
            Item = item;
        }

        public void TryToDisplayItemView(bool setStateAutomatically = true)
        {
            // Adds the view only when one is attached and the container is empty, so calling this
            // again doesn't add it twice. The auto-state flag and the data are set only on that
            // path.
            if (!ItemContainer.HasChildren && Item != null)
            {
                ItemContainer.AddItemToContainer(Item.ScrollItem);
                _setStateAutomatically = setStateAutomatically;
                SetDataTo(Item);
            }
        }

        protected abstract void SetDataTo(ILevelMapItem item);

        public void Deactivate()
        {
            _token.Deactivate();
        }

        public bool TryDetachItemView(out ILevelMapItem item)
        {
            // Item is cleared before the check, so no view is attached afterwards either way. When
            // a view was attached, a container must be set.
            item = Item;
            Item = null;
            if (item != null)
            {
                ItemContainer.RemoveItemFromContainer(item.ScrollItem);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands back the container and clears the link without changing its contents.
        /// </summary>
        public ILevelMapScrollContainer DetachContainer()
        {
            ILevelMapScrollContainer returnValue = ItemContainer;
            ItemContainer = null;
            return returnValue;
        }

        /// <summary>
        /// Disposes the view if there is one, then drops the view, container and popup links; the
        /// lifetime token is left as it is.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)Item).DisposeIfNotNull();
            PopupModel = null;
            Item = null;
            ItemContainer = null;
        }

        /// <summary>
        /// The hash comes from the per-instance id rather than the level data, so two items for the
        /// same level still hash apart.
        /// </summary>
        public override int GetHashCode()
        {
            return _id;
        }
    }
}
