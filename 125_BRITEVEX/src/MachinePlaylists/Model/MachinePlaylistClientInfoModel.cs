/*
 * Immutable display flags for one playlist. Expanded takes effect only when the playlist has more
 * than one machine.
 */
namespace BRITEVEX.MachinePlaylists.Model
{
    public class MachinePlaylistClientInfoModel
    {
        public readonly bool Expanded;
        public readonly bool DisplayNumbers;

        public MachinePlaylistClientInfoModel(bool expanded, bool displayNumbers)
        {
            Expanded = expanded;
            DisplayNumbers = displayNumbers;
        }
    }
}
