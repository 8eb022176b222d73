/*
 * Signals that a recompletion call came back without a usable response object.
 */
using System;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service
{
    internal class AlbumRecompletionResponseException : Exception { }
}
