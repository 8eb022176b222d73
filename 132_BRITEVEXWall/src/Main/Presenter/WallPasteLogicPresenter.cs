/*
 * Shows a paste button when the touch area is long-tapped, and hides it through a touch hook. A
 * long tap shows the button and arms the hook with Add. The view is hidden only in OnCancel, which
 * runs when the hook raises Canceled, so HidePasteButton and a paste click both hide the button by
 * calling Cancel. Long taps that come after the stop token is canceled are logged and dropped.
 */
using System;
using System.Threading;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using XLog;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallPasteLogicPresenter : PresenterBase<IWallPasteLogicView>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallPasteLogicPresenter));

		private readonly TouchHook _touchHook;

		private readonly CancellationToken _stopToken;

		public event Action PasteClicked = delegate
		{
		};

		public WallPasteLogicPresenter(
			PresenterParameters parameters,
			CancellationToken stopToken,
			TouchHook.Factory touchHookFactory) : base(parameters)
		{
			_stopToken = stopToken;

			View.PasteButtonClicked += OnPasteClicked;
			View.TouchAreaToOpenPasteButton.TouchEvent += (w, e) =>
				e.FilterEvent<LongTouchEvent>(() => OnLongTap(w, e));

			_touchHook = touchHookFactory(nameof(WallPasteLogicPresenter), null);
			_touchHook.Canceled += OnCancel;
			_touchHook.AddIgnoredObjects(View.PasteHookIgnoredObject);
		}

		public void HidePasteButton() => _touchHook.Cancel();

		private void OnPasteClicked()
		{
			// The hook is canceled before PasteClicked is raised, so subscribers react only after
			// the hide has been requested.
			_touchHook.Cancel();
			PasteClicked();
		}

		private void OnCancel() => View.HidePasteButton();

		private void OnLongTap(AbstractNode node, AbstractPointerEvent e)
		{
			if (_stopToken.IsCancellationRequested)
			{
				Log.Error($"Method {nameof(OnLongTap)} called, but {nameof(_stopToken)}.{nameof(_stopToken.IsCancellationRequested)}. return.");
				return;
			}

			View.ShowPasteButton();
			_touchHook.Add();
		}

		protected override void OnViewDispose()
		{
			View.PasteButtonClicked -= OnPasteClicked;
			_touchHook.Canceled -= OnCancel;
			_touchHook.Dispose();

			base.OnViewDispose();
		}
	}
}
