/*
 * Builds anticipator names for AnticipatorActivator by indexing the anticipation icon array with
 * the animation number, so with icons {4, 6}, number 0 gives "icon_4" and "render_4". A subclass
 * can override the icon-based names.
 */
namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
    public class AnimationNameConvention
    {
        private readonly int[] _anticipationIcons;

        public AnimationNameConvention(int[] anticipationIcons)
        {
            _anticipationIcons = anticipationIcons;
        }

        public virtual string GetStartStateName(int animationNum)
        {
            return $"icon_{_anticipationIcons[animationNum]}";
        }

        public virtual string GetRenderIconName(int animationNum)
        {
            return $"render_{_anticipationIcons[animationNum]}";
        }

        public string GetStopStateName()
        {
            return "default";
        }
    }
}
