/*
 * Disposable view contract for the shield activation control, covering click events, cost text,
 * showing, hiding and animating, and the gems placeholder node.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Snakes.Shield.View
{
	public interface IShieldActivationView : IDisposable
	{
		event Action ActivateClick;
		event Action InfoClick;
		bool IsDisposed { get; }
		ContainerNode GemsPlaceholder { get; }
		void SetCosts(string cost);
		void ShowActivation();
		void HideActivation();
		void AnimateActivation();
		void EnableInfoBtn(bool value);
	}
}
