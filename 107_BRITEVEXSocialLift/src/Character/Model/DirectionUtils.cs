/*
 * Extension method that maps a movement from one point to another onto one of eight character
 * directions. A move whose vertical change is at most 1 unit is treated as horizontal, one whose
 * horizontal change is at most 1 is treated as vertical, and the rest are classed by the signs of
 * both changes.
 */
using System;

namespace BRITEVEX.SocialLift.Character.Model
{
    public static class DirectionUtils
    {
        public static CharacterDirection GetCharacterDirection(this Monosyne.Vector2D from, Monosyne.Vector2D to)
        {
            const float minHorizontalMovingVectorLength = 1f;
            const float minVerticalMovingVectorLength = 1f;
            var verticalMovingVectorLength = Math.Abs(to.Y - from.Y);

            // E.g. from (0,0) to (10,0.5): the vertical change 0.5 is within 1 and X grows, so the
            // result is NorthEast.
            if (verticalMovingVectorLength <= minHorizontalMovingVectorLength)
            {
                if (to.X < from.X)
                {
                    return CharacterDirection.SouthWest;
                }

                if (to.X > from.X)
                {
                    return CharacterDirection.NorthEast;
                }
            }
            else
            {
                var horizontalMovingVectorLength = Math.Abs(to.X - from.X);
                if (horizontalMovingVectorLength <= minVerticalMovingVectorLength)
                {
                    // An equal Y here cannot happen, since the vertical change exceeds 1, so this
                    // picks by the sign of that change.
                    return to.Y < from.Y ? CharacterDirection.NorthWest : CharacterDirection.SouthEast;
                }

                // Both changes exceed 1 here, so neither coordinate is equal and one of the four
                // checks below always returns.
                if (to.X < from.X && to.Y < from.Y)
                {
                    return CharacterDirection.West;
                }
                
                if (to.X > from.X && to.Y > from.Y)
                {
                    return CharacterDirection.East;
                }

                if (to.X > from.X && to.Y < from.Y)
                {
                    return CharacterDirection.North;
                }
                
                if (to.X < from.X && to.Y > from.Y)
                {
                    return CharacterDirection.South;
                }
            }

            // Reached only when the vertical change is within 1 and X is unchanged, that is, for
            // almost no movement.
            return CharacterDirection.SouthEast;
        }
    }
}
