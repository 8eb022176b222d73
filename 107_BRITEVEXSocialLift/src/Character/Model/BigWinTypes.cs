/*
 * Holds the two win-type names as string constants, plus an array listing both in that order.
 */
using System;

namespace BRITEVEX.SocialLift.Character.Model
{
    public static class BigWinTypes
    {
        public const String BigWin = "BigWin";
        public const String MegaWin = "MegaWin";
        
        public static readonly String[] AllTypes = {BigWin, MegaWin};
        
    }
}
