/*
 * Describes one anticipation occurrence on a reel of a game field, with its anticipator, priority
 * and list of anticipator states. Clone builds a new list and clones each state into it, so the
 * copy's States can change without touching the original's.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
    public class AnticipationEvent
    {
        public int GameFieldIndex;
        public int ReelIndex;
        public int AnticipatorId;
        public int Priority;
        public List<AnticipatorState> States;

        public AnticipationEvent Clone()
        {
            var newEvent = new AnticipationEvent() 
            {
                GameFieldIndex = GameFieldIndex,
                ReelIndex = ReelIndex,
                AnticipatorId = AnticipatorId,
                Priority = Priority,
                States = new List<AnticipatorState>()
            };

            foreach (var currentState in States)
            {
                newEvent.States.Add(currentState.Clone());
            }
            
            return newEvent;
        }
    }
}
