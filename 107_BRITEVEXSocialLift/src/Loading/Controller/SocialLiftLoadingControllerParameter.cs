/*
 * Immutable input for the loading controller: the target floor as text, whether the door-closing
 * animation plays first, and the lift color that picks the scene variant.
 */
namespace BRITEVEX.SocialLift.Loading.Controller
{
    public class SocialLiftLoadingControllerParameter
    {
        public readonly string FloorNumber;
        public readonly string LiftColor;
        public readonly bool WithCloseAnimation;

        public SocialLiftLoadingControllerParameter(string floorNumber, bool withCloseAnimation, string liftColor)
        {
            FloorNumber = floorNumber;
            WithCloseAnimation = withCloseAnimation;
            LiftColor = liftColor;
        }
    }
}
