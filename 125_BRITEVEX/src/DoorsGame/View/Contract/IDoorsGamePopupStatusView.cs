/*
 * Disposable view switched to preview or intro mode, raising IntroFinished and
 * InactiveStateClicked.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGamePopupStatusView : IPresenterView, IDisposable
	{
		void SetPreviewMode();
		void SetIntroMode();
		event Action IntroFinished;
		event Action InactiveStateClicked;
	}
}
