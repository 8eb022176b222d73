/*
 * Replaces every "[goal]" marker in a text with the goal number, so "Collect [goal]" with 5
 * becomes "Collect 5".
 */
using System;
using BRITEVEX.TextValueFormatter;

namespace BRITEVEX.StoriesMissions.Utils
{
    public static class StoriesMissionDynamicTextFormatter
    {
        public const string GoalPattern = "[goal]";

        public static string FormatGoalString(string text, int goal)
        {
            return text.Replace(GoalPattern, goal.ToString());
        }
    }
}
