/*
 * Contract to query whether sounds are on and to switch the volume.
 */
namespace BRITEVEX.BonusGame.Common.Contracts
{
    public interface IBonusGameSoundSwitcher
    {
        bool IsSoundsEnabled();

        void SwitchSoundVolume();
    }
}
