// Stand-in for the maker's sound switch command (BRITEVEX.Contracts.Settings.IToggleSoundSettingsCommand): turns the
// player's game sounds off when on, on when off.
namespace BRITEVEX.Contracts.Settings
{
    public interface IToggleSoundSettingsCommand
    {
        void Execute();
    }
}
