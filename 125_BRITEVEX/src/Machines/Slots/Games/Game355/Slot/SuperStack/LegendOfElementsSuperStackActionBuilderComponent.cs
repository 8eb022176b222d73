/*
 * Remembers the super-stack description carried by the most recent super-stack event and, when
 * asked, turns it into an animation through the source component. It falls back to an empty action
 * when there is no usable description. The field is never cleared here, so a later request reuses
 * the last description until another event replaces it.
 */
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using Core.Controllers.Infra.Events;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Dev;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack
{
	internal class LegendOfElementsSuperStackActionBuilderComponent : SlotComponentBase
	{
		private SuperStackDescription _superStackDescription;
		private LegendOfElementsSuperStackActionSourceComponent _superStackActionSourceComponent;

		public LegendOfElementsSuperStackActionBuilderComponent(LegendOfElementsSuperStackActionSourceComponent superStackActionSourceComponent)
		{
			_superStackActionSourceComponent = superStackActionSourceComponent;
		}

		protected override bool HandleEvent(IEvent e)
		{
			var superStackEvent = e as LegendOfElementsSuperStackEvent;
			if (superStackEvent != null)
			{
				_superStackDescription = superStackEvent.SuperStackDescription;
			}

			// Every event, super-stack or not, still goes on to the base handler.
			return base.HandleEvent(e);
		}

		public AbstractIntervalAction GetSuperStackAnimation()
		{
			if (_superStackDescription != null && _superStackDescription.IsValid)
			{
				return _superStackActionSourceComponent.GetAnimation(_superStackDescription);
			}

			return new EmptyIntervalAction();
		}
	}
}
