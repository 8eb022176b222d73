/*
 * Extra constructor data for the loading presenter: the token that stops its animation sequence,
 * the target floor text and whether the door-closing animation plays first.
 */
using System.Threading;

namespace BRITEVEX.SocialLift.Loading.Presenter
{
    public class SocialLiftLoadingPresenterParameters
    {
        public readonly CancellationToken StopToken;
        public readonly string FloorNumber;
        public readonly bool WithCloseAnimation;

        public SocialLiftLoadingPresenterParameters(CancellationToken stopToken, string floorNumber, bool withCloseAnimation)
        {
            StopToken = stopToken;
            FloorNumber = floorNumber;
            WithCloseAnimation = withCloseAnimation;
        }
    }
}
