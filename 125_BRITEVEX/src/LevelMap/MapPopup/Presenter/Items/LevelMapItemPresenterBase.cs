/*
 * Shared base for level-map item presenters. It exposes the view as a scroll item along with its
 * visibility, forwards the appearing and hiding animations to the view, and leaves both SetData
 * overloads and touch handling as no-ops for subclasses to override.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3.Components;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter.Items
{
	public abstract class LevelMapItemPresenterBase<TView> : PresenterBase<TView>, ILevelMapItem, IDisposable where TView : class, ILevelMapItemView
	{
		protected LevelMapItemPresenterBase(PresenterParameters parameters) : base(parameters)
		{
		}

		/// <summary>
		/// Assumes the view also implements ILevelMapScrollItem; if it does not, this throws
		/// InvalidCastException.
		/// </summary>
		public ILevelMapScrollItem ScrollItem => (ILevelMapScrollItem)View;

		public bool IsVisible => View.IsVisible;

		public virtual void SetData(LevelMapMilestoneItemViewModel viewModel) { }
		public virtual void SetData(LevelMapLevelItemViewModel viewModel) { }
		public void PlayAppearing() => View.PlayAppearing();
		public void PlayHiding() => View.PlayHiding();
		public virtual void HandleExternalTouch(Point touchPoint) { }

		public void Dispose()
		{
			// Disposing the presenter disposes its view.
			View.Dispose();
		}
	}
}
