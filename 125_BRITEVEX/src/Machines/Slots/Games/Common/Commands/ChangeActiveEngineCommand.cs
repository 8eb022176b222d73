/*
 * Makes exactly one reel engine in a collection active by index, then posts a named state machine
 * event on a root scene node. Activation is done before the event is posted, so whatever reacts to
 * the state already sees the new active engine.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class ChangeActiveEngineCommand : ICommand
	{
		private readonly int _reelEngineIndex;
		private readonly ReadOnlyCollection<ReelEngine> _reelEngines;
		private readonly ControlNode _rootSceneObject;
		private readonly string _slotState;

		public ChangeActiveEngineCommand(IReadOnlyCollection<ReelEngine> reelEngines, int reelEngineIndex, ControlNode rootSceneObject, string slotState)
		{
			// The `as` cast gives null unless the collection passed in really is a
			// ReadOnlyCollection<ReelEngine>, and Execute then has no list to walk.
			_reelEngines = reelEngines as ReadOnlyCollection<ReelEngine>;
			_reelEngineIndex = reelEngineIndex;
			_rootSceneObject = rootSceneObject;
			_slotState = slotState;
		}

		public void Execute()
		{
			// Every engine is written, not just the target, so the previously active one is
			// switched off. An index outside the range leaves all engines inactive.
			for(var i = 0; i < _reelEngines.Count; i++)
			{
				_reelEngines[i].Active = i == _reelEngineIndex;
			}

			_rootSceneObject.PostStateMachineEvent(_slotState);
		}
	}
}
