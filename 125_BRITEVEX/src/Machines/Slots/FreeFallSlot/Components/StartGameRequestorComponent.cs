/*
 * When free spins stop, requests a new game start and restarts the state machine from its
 * response. A cancelled request instead dispatches a bubbling OpenArenaEvent. Otherwise the
 * handler appends a win line made from the previous collapsed icons, forces the free-fall reel
 * engine onto the response's initial reels, and starts the state machine with the response.
 * OnStart attaches the handler to SlotState.StopFreeSpins and OnStop detaches it.
 */
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
	class StartGameRequestorComponent : SlotComponentBase
	{
		protected readonly IStartGameRequestCommand StartGameRequestCommand;

		public StartGameRequestorComponent(IStartGameRequestCommand startGameRequestCommand)
		{
			StartGameRequestCommand = startGameRequestCommand;
		}

		protected override void OnStart()
		{
			GameEnvironment.SlotState.StopFreeSpins += OnEndOfFreeSpinsEntered;
		}

		protected override void OnStop()
		{
			GameEnvironment.SlotState.StopFreeSpins -= OnEndOfFreeSpinsEntered;
		}
		
		/// <summary>
		/// async void, so StopFreeSpins does not wait for the request; the spinResponseEx argument
		/// is not used.
		/// </summary>
		protected virtual async void OnEndOfFreeSpinsEntered(SpinResponseEx spinResponseEx)
		{
		    var result = await StartGameRequestCommand.Execute(GameId, StopToken, GlobalViewContext);
            
			if (result.IsCancelled)
			{
				DispatchBubblingEvent(OpenArenaEvent.Default);
				return;
			}

            //currently there is no cursor swap on freespins respin, so need to add winning line manually
		    var icons = result.Result.PreviousCollapsedIcons;
            if (icons != null && icons.Length > 0)
		    {
		        var positions = System.Linq.Enumerable.Select(icons, p => p.positionOnReel);
		        var line = new global::ReelsEngine.BaseGame.ReelNetAPI.Line();
		        line.IconsIndexes = new System.Collections.Generic.List<int>(positions);
		        result.Result.WinLines.Add(line);
		    }

            var ffeg = GameEnvironment.ReelEngine as FreeFallReelsEngine;
            // Copies InitialReels into a new list before handing it to ForceUpdate.
            ffeg.ForceUpdate(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(result.Result.InitialReels, p => p)));
            
            // Runs last, after the extra line and the reel update are in place.
            GameEnvironment.GameStateMachine.DoStart((SpinResponseEx)result.Result);
		}
	}
}
