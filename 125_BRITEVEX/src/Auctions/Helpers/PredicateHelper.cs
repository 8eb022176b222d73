/*
 * Shared delegates that return a constant true or false, plus an identity predicate that passes
 * its bool through.
 */
using System;

namespace BRITEVEX.Auctions.Helpers
{
    public static class PredicateHelper
    {
        public static Func<bool> True => () => true;
        public static Func<bool> False => () => false;
        public static Func<bool, bool> IsTrue => isTrue => isTrue;
    }
}
