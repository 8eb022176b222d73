/*
 * Signals an expired wild card game; the server's text is kept in Description, not in Message.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service
{
    internal class WildCardGameExpiredException : Exception
    {
        public WildCardGameExpiredException(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
