/*
 * Abstract base for level-map popup item views. It holds the shared view model, declares the
 * appearing, hiding and width members each item must provide, and raises Disposing on dispose.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.View
{
    public abstract class LevelMapItemViewBase : UIControlV3
    {
        protected LevelMapItemViewModelBase ModelBase;

        protected LevelMapItemViewBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
            rootNode, contentManager)
        {
        }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action Disposing = () => { };

        public virtual void SetData(LevelMapMilestoneItemViewModel model)
        {
        }

        public virtual void SetData(LevelMapLevelItemViewModel model)
        {
        }

        public abstract void PlayAppearing();
        public abstract void PlayHiding();

        public abstract int Width { get; }

        public bool IsVisible { get; protected set; }

        /// <summary>
        /// Clears the model on both paths but raises Disposing only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ModelBase = null;

            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }
    }
}
