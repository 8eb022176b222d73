/*
 * Throws ArgumentException when the string is null, empty or only whitespace, naming
 * parameterName, or "parameter" when parameterName is null.
 */
using System;

namespace Melretix.Missions.Common
{
    public static class ValidationExtensions
    {
        public static void ThrowIfNullOrWhiteSpace(this string parameter, string parameterName)
        {
            if (String.IsNullOrWhiteSpace(parameter))
                throw new ArgumentException("Parameter cannot be null or empty", parameterName ?? nameof(parameter));
        }
    }
}
