/*
 * Holds a previous and a current CharacterState; changes go through TryChangeState, whose bool
 * result callers should check, and StateChanged reports both states.
 */
using BRITEVEX.SocialLift.Character.Model;
using System;

namespace BRITEVEX.SocialLift.Character.Presenter
{

    public interface ICharacterStateManager
    {
        event Action<CharacterState/* PreviousState*/, CharacterState/* CurrentState*/> StateChanged;

        CharacterState PreviousState { get; }
        
        CharacterState CurrentState { get; }

        bool TryChangeState(CharacterState state);
    }
}
