/*
 * Declares the machine icon's progress view: a click event, its container, an int progress to read
 * and set, four state switches, a text node by id, a spin limit and three image choices.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.MachineIcon.View
{
	public interface IDashesMachineIconProgress : IPresenterView
	{
		event Action IconClicked;
		ContainerNode IconContainer { get; }
		int CurrentProgress { get; }
		void SetProgress(int percentage);
		void SwitchStaticState();
		void SwitchCompletedState();
		void SwitchActiveState();
		void SwitchAllCompletedState();
		void ShowTextNode(string id);
		/// <summary>
		/// The spin limit arrives as a string, not a number.
		/// </summary>
		void SetSpinLimit(string spinLimit);
		void WithRegularGiftImage();
		void WithCustomImage();
		void WithSuperGiftImage();
	}
}
