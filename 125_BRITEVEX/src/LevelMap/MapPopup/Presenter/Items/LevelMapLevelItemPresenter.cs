/*
 * Presenter for simple level items; it overrides only the level SetData overload to pass the model
 * to its view, and the milestone overload stays a no-op.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter.Items
{
	public class LevelMapLevelItemPresenter : LevelMapItemPresenterBase<ILevelMapLevelItemView>
	{
		public LevelMapLevelItemPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public override void SetData(LevelMapLevelItemViewModel viewModel)
		{
			View.SetData(viewModel);
		}
	}
}
