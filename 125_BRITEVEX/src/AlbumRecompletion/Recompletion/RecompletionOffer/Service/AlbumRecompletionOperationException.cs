/*
 * Signals that the server refused a recompletion call with a known error code.
 */
using System;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service
{
    internal class AlbumRecompletionOperationException : Exception { }
}
