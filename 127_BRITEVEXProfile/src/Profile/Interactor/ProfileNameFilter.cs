/*
 * Keeps profile names to at most 10 characters from an allowed set. Filter truncates a name and
 * replaces each disallowed character with "?". Validate rejects a name that is blank, too long,
 * has a disallowed character or contains "?". As a result, any name that Filter had to alter fails
 * validation.
 */
using System;
using System.Text.RegularExpressions;

namespace BRITEVEX.Profile.Profile.Interactor
{
    public class ProfileNameFilter : IProfileNameFilter
    {
        private const int MaxNameLength = 10;
        private const string IllegalReplacement = "?";
        /// <summary>
        /// The negated character class matches any single character outside the allowed set, so a
        /// match means the name is not acceptable.
        /// </summary>
        private const string ValidationPattern =
            @"[^a-zA-Z\d !""#$%&'()*+,-.\/|:;<=>?@\[\]^_`{}~]";

        public bool Validate(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            return ValidateByPattern(name) &&
                   name.Length <= MaxNameLength &&
                   !name.Contains(IllegalReplacement);
        }

        public string Filter(string name)
        {
            if (name == null)
            {
                return string.Empty;
            }
            
            string filteredName = name;

            if (name.Length > MaxNameLength)
            {
                filteredName = name.Substring(0, MaxNameLength);
            }

            if (!ValidateByPattern(filteredName))
            {
                filteredName = Regex.Replace(filteredName, ValidationPattern, IllegalReplacement, RegexOptions.IgnoreCase);
            }
            
            return filteredName;
        }

        /// <summary>
        /// Returns the characters left before the limit: 7 for a 3-character name, 0 for a name at
        /// the limit or longer.
        /// </summary>
        public int CalculateAvailableNameLength(string name)
        {
            int availableLength = 0;

            if (name.Length <= MaxNameLength)
            {
                availableLength = MaxNameLength - name.Length;
            }

            return availableLength;
        }

        private bool ValidateByPattern(string name)
        {
            return !Regex.IsMatch(name, ValidationPattern, RegexOptions.IgnoreCase);
        }
    }
}
