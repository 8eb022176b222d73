/*
 * Character sounds in pairs: separate male and female moving sounds, each with its own off method,
 * plus play and stop for sitting down at and getting out of a machine.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Character.View.Sounds
{
    public interface ICharacterSounds: IPresenterView
    {
        void PlayMovingMaleSound();

        void OffMovingSoundMaleCharacter();

        void PlayMovingFemaleSound();

        void OffMovingSoundFemaleCharacter();

        void PlaySittingToMachineSound();
        
        void StopSittingToMachineSound();

        void PlayGetOutOfMachineSound();

        void StopGetOutOfMachineSound();
    }
}
