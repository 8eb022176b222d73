/*
 * Hides the momentum view container when the model is not valid and writes the model's Progress,
 * turned into a string with ToString, into the view's text.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Dashes.Momentum.Api.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Momentum.View.Arena {
	public class DashesMomentumArenaViewPresenter : PresenterBase<IDashesMomentumArenaView> {
		
		public DashesMomentumArenaViewPresenter(PresenterParameters parameters) : base(parameters) {
		}

		public void WithData(DashesMomentumInfoModel infoModel) {
			ViewContainer.Hidden = !infoModel.IsValid;
			View.SetProgress(infoModel.Progress.ToString());
		}
	}
}
