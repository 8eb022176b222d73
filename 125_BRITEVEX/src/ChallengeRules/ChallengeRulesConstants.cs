/*
 * String keys for challenge descriptions, one default plus one per plural form from zero to many,
 * gathered in Descriptions, plus the bracket characters and the "target" name used as description
 * template markers. Static initializers run in textual order, so Descriptions is built after the
 * six fields above it and holds their values in that order.
 */
namespace BRITEVEX.ChallengeRules
{
        public class ChallengeRulesConstants
        {
                public static string DefaultChallengeDescription = "challenge_description";
                public static string ChallengeDescriptionZero = "challenge_description_zero";
                public static string ChallengeDescriptionOne = "challenge_description_one";
                public static string ChallengeDescriptionTwo = "challenge_description_two";
                public static string ChallengeDescriptionFew = "challenge_description_few";
                public static string ChallengeDescriptionMany = "challenge_description_many";

                public static string[] Descriptions =
                {
                        DefaultChallengeDescription,
                        ChallengeDescriptionZero,
                        ChallengeDescriptionOne,
                        ChallengeDescriptionTwo,
                        ChallengeDescriptionFew,
                        ChallengeDescriptionMany
                };
        }

        public class ChallengeRulesDescriptionTemplateMarkers
        {
                public const char OpenBracketSymbol = '[';
                public const char ClosedBracketSymbol = ']';

                public const string TargetTemplateName = "target";
        }
}
