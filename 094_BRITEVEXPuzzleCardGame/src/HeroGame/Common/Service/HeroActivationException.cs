/*
 * Exception for a hero whose activation failed, carrying the hero id, plus the two server error
 * codes, -102 and -104, that IsSupportedCode accepts as such failures.
 */
using System;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service
{
    public class HeroActivationException : Exception
    {
        public HeroActivationException(int heroId)
        {
            HeroId = heroId;
        }

        public int HeroId { get; }

        public const long HeroAlreadyActivatedErrorCode = -102;
        public const long HeroInActiveErrorCode = -104;
        
        public static bool IsSupportedCode(long errorCode)
        {
            return errorCode == HeroAlreadyActivatedErrorCode || errorCode == HeroInActiveErrorCode;
        }
    }
}
