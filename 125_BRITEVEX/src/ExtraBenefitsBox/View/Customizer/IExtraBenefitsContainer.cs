/*
 * Declares the benefits box container: events for maximize start and end, minimize start and
 * dispose, its root and benefits nodes, and calls to set counts, fill a table, show and hide it.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.ExtraBenefitsBox.View.Customizer
{
	public interface IExtraBenefitsContainer
	{
		event Action MaximizeStartEvent;
		event Action MaximizeEndEvent;
		event Action MinimizeStartEvent;
		event Action DisposeEvent;
		ContainerNode RootNode { get; }
		ContainerNode[] IgnoredOnTouchObjects { get; }
		ContainerNode BenefitsContainer { get; }
		void ShowAnimation();
		void SetBenefitsAmount(int benefitsAmount);
		/// <summary>
		/// Key and additional amounts are set by separate int calls, apart from the total.
		/// </summary>
		void SetKeyBenefitsState(int keyBenefitsAmount);
		void SetAdditionalBenefitsAmount(int additionalBenefitsAmount);
		void Hide();
		void SetTableNode(TableNode tableNode);
		void ChangeMoreButtonVisibility(bool visibility);
		/// <summary>
		/// Returns an array of containers for the given number of key benefits.
		/// </summary>
		ContainerNode[] GetKeyBenefitsContainers(int keyBenefitsAmount);
	}
}
