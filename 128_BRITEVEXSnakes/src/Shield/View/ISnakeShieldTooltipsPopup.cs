/*
 * Popup contract that is cancellable and disposable and returns a bool result. It can host or
 * remove a shield activation view, and it plays one of four shield tooltips, each as an awaitable
 * task.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.Snakes.Shield.View
{
	public interface ISnakeShieldTooltipsPopup : 
		IContentViewWithResult<bool, AbstractNode>, 
		ICancellable, 
		IDisposable
	{
		event Action Touch;
		bool IsDisposed { get; }
		void SetupShieldActivationView(ControlNode shieldActivationView);
		void RemoveShieldActivationView();
		Task ShowNewFeatureShield();
		Task ShowPurchaseShield();
		Task ShowSuccessShield();
		Task ShowWasteShield();
	}
}
