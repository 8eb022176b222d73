/*
 * Kinds of golden spin values update. None is 0 and the default.
 */
namespace BRITEVEX.MegaBonus.Controller
{
    public enum GoldenSpinValuesUpdateState
    {
        None,
        Trs,
        Friends,
        InnerCircle,
        Booster
    }
}
