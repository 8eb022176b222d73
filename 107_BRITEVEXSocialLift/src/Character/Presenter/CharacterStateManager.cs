/*
 * Keeps a character's current and previous state and accepts only the transitions listed for the
 * current state, raising StateChanged with the old and new states after each accepted one.
 * TryChangeState looks up the allowed list for the current state and returns false, changing
 * nothing, when the requested state is absent. Both fields hold the enum's default value until the
 * first accepted transition.
 */
using System;
using System.Linq;
using BRITEVEX.SocialLift.Character.Model;

namespace BRITEVEX.SocialLift.Character.Presenter
{
    public class CharacterStateManager : ICharacterStateManager
    {
        /// <summary>
        /// Starts with an empty handler, so TryChangeState can invoke it without a null check.
        /// </summary>
        public event Action<CharacterState, CharacterState> StateChanged = (a,c) => { };
        
        public CharacterState PreviousState => _previousState;
        public CharacterState CurrentState => _currentState;

        private CharacterState _previousState;
        private CharacterState _currentState;

        /// <summary>
        /// A fresh character may stand, sit behind a machine, play it or leave, but not move or
        /// win; moving needs Standing or GetUpFromMachine first.
        /// </summary>
        private readonly CharacterState[] NextStatesAfterUnknown = 
        {
            CharacterState.Standing, 
            CharacterState.SittingBehindMachine, 
            CharacterState.PlayingMachine,
            CharacterState.LeftRoom
        };

        private readonly CharacterState[] NextStatesAfterStanding = 
        {
            CharacterState.Moving,
            CharacterState.LeftRoom
        };
        
        /// <summary>
        /// After Moving, reaching a machine goes through SitDownAtMachine; SittingBehindMachine is
        /// not entered directly from here.
        /// </summary>
        private readonly CharacterState[] NextStatesAfterMoving = 
        {
            CharacterState.Standing, 
            CharacterState.SitDownAtMachine, 
            CharacterState.LeftRoom,
        };

        private readonly CharacterState[] NextStatesAfterSitDownAtMachine = 
        {
            CharacterState.SittingBehindMachine, 
            CharacterState.GetUpFromMachine, 
            CharacterState.LeftRoom
        };
        
        private readonly CharacterState[] NextStatesAfterSittingBehindMachine = 
        {
            CharacterState.PlayingMachine, 
            CharacterState.GetUpFromMachine, 
            CharacterState.LeftRoom,
            CharacterState.BigMegaWin
        };

        /// <summary>
        /// PlayingMachine does not lead back to SittingBehindMachine; the character must get up,
        /// leave or win.
        /// </summary>
        private readonly CharacterState[] NextStatesAfterPlayingMachine = 
        {
            CharacterState.GetUpFromMachine, 
            CharacterState.LeftRoom,
            CharacterState.BigMegaWin
        };
        
        private readonly CharacterState[] NextStatesAfterGetUpFromMachine = 
        {
            CharacterState.Moving, 
            CharacterState.SitDownAtMachine, 
            CharacterState.LeftRoom
        };

        /// <summary>
        /// After a win the character can resume playing, get up or leave, but not return to
        /// SittingBehindMachine.
        /// </summary>
        private readonly CharacterState[] NextStatesAfterBigMegaWin = 
        {
            CharacterState.GetUpFromMachine,
            CharacterState.PlayingMachine,
            CharacterState.LeftRoom
        };
        /// <summary>
        /// No list names its own state, so a repeated request such as PlayingMachine while already
        /// PlayingMachine returns false.
        /// </summary>
        public bool TryChangeState(CharacterState state)
        {
            if (!GetAllowedNextStates(_currentState).Contains(state))
            {
                return false;
            }

            _previousState = _currentState;
            _currentState = state;
            
            // The event fires after both fields are updated, so handlers reading PreviousState or
            // CurrentState see the new values.
            StateChanged(_previousState, _currentState);
            return true;
        }

        private CharacterState[] GetAllowedNextStates(CharacterState state)
        {
            switch (state)
            {
                case CharacterState.Standing:
                    return NextStatesAfterStanding;
                case CharacterState.Moving:
                    return NextStatesAfterMoving;
                case CharacterState.SitDownAtMachine:
                    return NextStatesAfterSitDownAtMachine;
                case CharacterState.SittingBehindMachine:
                    return NextStatesAfterSittingBehindMachine;
                case CharacterState.PlayingMachine:
                    return NextStatesAfterPlayingMachine;
                case CharacterState.GetUpFromMachine:
                    return NextStatesAfterGetUpFromMachine;
                case CharacterState.Unknown:
                    return NextStatesAfterUnknown;
                case CharacterState.BigMegaWin:
                    return NextStatesAfterBigMegaWin;
                default:
                    // Any state without a list, including LeftRoom, allows no transition, which
                    // makes it final.
                    return Array.Empty<CharacterState>();
            }
        }
        
    }
}
