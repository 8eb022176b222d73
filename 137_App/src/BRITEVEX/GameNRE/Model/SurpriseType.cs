// Written from the program's callers: BRITEVEX.GameNRE.Model.SurpriseType, the kind of surprise a spin response's
// surpriseType names (the spin activity's bonus check compares it as an int): 0, the answer's default, is none; 3 is free
// spins (125's NRE spin provider reads 3 as free spins and its MAAS converter writes 3 for them). The standard bonus's
// number is ours: no caller shows it (before, it was 0, so every spin without a surprise was told as a bonus).

namespace BRITEVEX.GameNRE.Model
{
    public enum SurpriseType
    {
        None = 0,
        StandardBonus = 1,
        FreeSpins = 3,
    }
}
