/*
 * Expands range patterns in a resource mapping so that one configuration entry can stand for many
 * numbered objects. ParseDictionary expands each key and its target object id, then pairs the
 * results by position. The provider id is copied unchanged to every pair.
 */
namespace BRITEVEX.AnimationBuilder.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

    public static class ResourceMappingUtils
    {
        /// <summary>
        /// The target path must expand to at least as many entries as the key. For example, key
        /// "btn[1..2]" mapped to "icon[5..6]" gives "btn1" to "icon5" and "btn2" to "icon6". A
        /// later expanded key overwrites an earlier one with the same text.
        /// </summary>
        public static Dictionary<string, ObjectPath> ParseDictionary(this Dictionary<string, ObjectPath> resourceMapping)
        {
            var newResourceMapping = new Dictionary<string, ObjectPath>();
            foreach (var objectId in resourceMapping.Keys)
            {
                var animationPaths = GetCorrectPath(objectId);
                var resourceProviderPaths = GetCorrectPath(resourceMapping[objectId].ObjectId);

                for (var t = 0; t < animationPaths.Length; t++)
                {
                    newResourceMapping[animationPaths[t]] = new ObjectPath(resourceMapping[objectId].Id, resourceProviderPaths[t]);
                }
            }

            return newResourceMapping;
        }

        /// <summary>
        /// Only the first '[' and the first ']' are looked at. A value that has exactly one of the
        /// two throws FormatException, and a value with neither is returned unchanged as one entry.
        /// </summary>
        private static string[] GetCorrectPath(string value)
        {
            var indexOfSqBraceStart = value.IndexOf('[');
            var indexOfSqBraceEnd = value.IndexOf(']');
            if (indexOfSqBraceStart == -1 || indexOfSqBraceEnd == -1)
            {
                if (indexOfSqBraceStart != indexOfSqBraceEnd)
                {
                    throw new FormatException("Incorrect pattern format in '" + value + "' configuration");
                }
            }
            if (indexOfSqBraceStart == -1)
            {
                return new[] {value};
            }

            var pathList = new List<string>();
            var bounds = value.Substring(indexOfSqBraceStart + 1, indexOfSqBraceEnd - indexOfSqBraceStart - 1)
                .Split(new[] {".."}, StringSplitOptions.None).Select(int.Parse).ToList();
            // For "btn[1..3]_icon" the bracket part is removed, giving "btn_icon", and each number
            // is inserted at index 3: "btn1_icon", "btn2_icon", "btn3_icon".
            var rawObjId = value.Remove(indexOfSqBraceStart, indexOfSqBraceEnd - indexOfSqBraceStart + 1);
            var start = bounds[0];

            // Because this is a do-while loop, an end bound below the start still yields one
            // entry. For example, "a[5..2]" gives only "a5".
            do
            {
                pathList.Add(rawObjId.Insert(indexOfSqBraceStart, start.ToString()));
                start++;
            }
            while (start <= bounds[1]);

            return pathList.ToArray();
        }
    }
}
