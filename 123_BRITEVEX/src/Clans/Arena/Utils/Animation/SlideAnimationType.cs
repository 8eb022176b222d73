/*
 * Slide directions; None is 0 and so the default for an unset field.
 */
namespace BRITEVEX.Clans.Arena.Utils.Animation
{
    public enum SlideAnimationType
    {
        None,Left,Right,Up,Down
    }
}
