// Stand-in written from the program's callers: BRITEVEX.SlotoCards.Common.Animation.CircleAnimation is used here but not held by this program.

namespace BRITEVEX.SlotoCards.Common.Animation
{
    public partial class CircleAnimation
    {
        public CircleAnimation() { }
        public CircleAnimation(global::BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation.AnimatedCard arg0, int xCenter, int arg2, int xCenter2, int yCenter, int radius, double speed) { }
        public virtual dynamic GetXPos() => default;
        public virtual void MoveTo(int cardOutsideScreen) { }
    }
}
