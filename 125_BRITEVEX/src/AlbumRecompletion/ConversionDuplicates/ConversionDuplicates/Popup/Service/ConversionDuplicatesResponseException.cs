/*
 * Declares an exception type that adds no members of its own beyond what Exception provides.
 */
using System;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service
{
    internal class ConversionDuplicatesResponseException : Exception
    {
    }
}
