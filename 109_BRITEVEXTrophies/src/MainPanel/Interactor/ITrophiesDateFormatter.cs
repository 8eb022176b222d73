/*
 * Contract for formatting a date as text using the supplied month names.
 */
using System;

namespace BRITEVEX.Trophies.MainPanel.Interactor
{
    public interface ITrophiesDateFormatter
    {
        string Format(DateTime date, string[] monthNames);
    }
}
