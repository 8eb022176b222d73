/*
 * Button modes with explicit values 0, 1 and 2, so int casts stay stable.
 */
namespace BRITEVEX.DoubleMgap.Presenters
{
    public enum ButtonStates
    {
        Buy = 0,
        SpinAgain = 1,
        Collect = 2
    }
}
