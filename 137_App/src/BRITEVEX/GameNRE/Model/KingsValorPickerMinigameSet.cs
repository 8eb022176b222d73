// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorPickerMinigameSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorPickerMinigameSet
    {
        public KingsValorPickerMinigameSet() { }
        public KingsValorPickerMinigameSet(int arg0) { }
    }
}
