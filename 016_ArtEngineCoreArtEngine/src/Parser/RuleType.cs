/*
 * Defines the grammar rule kinds as static RuleType instances, each tagged with a number in
 * indexToken, in the style of a class-based enumeration. The constructor is protected, so the
 * fields below are the only instances this class creates. Text forms come from RuleToString, which
 * maps a number to a label followed by the field name and number. ToString and StrTokens both go
 * through it.
 */
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Parser
{
    /// <summary>
    /// Описывает тип правила (нетерминала).
    /// </summary>
    public class RuleType
    {
        /// <summary>
        /// Filled on the first call to Get_values and reused afterwards.
        /// </summary>
        private static RuleType[] values;
        /// <summary>
        /// Public and writable. RuleToString looks a rule up by this number, so changing it changes
        /// how the rule prints.
        /// </summary>
        public int indexToken;

        protected RuleType(int indexToken)
        {
            this.indexToken = indexToken;
        }

        /// <summary>
        /// Numbers need not follow declaration order, but each must be distinct, because
        /// RuleToString keys its map by number and a repeated number makes the map initializer
        /// throw.
        /// </summary>
        public static readonly RuleType R_MATH_VALUE = new RuleType(410);
        public static readonly RuleType R_EXPR = new RuleType(404);

        public static readonly RuleType R_SUM = new RuleType(421);
        public static readonly RuleType R_MUL = new RuleType(422);
        public static readonly RuleType R_EXP = new RuleType(423);

        public static readonly RuleType R_NEGATIVE = new RuleType(5);

        public static readonly RuleType R_SPEC_FORMAT = new RuleType(210);
        public static readonly RuleType R_SPEC_MATH = new RuleType(220);
        public static readonly RuleType R_SPEC_COND = new RuleType(230);
        public static readonly RuleType R_SPEC_CHOISE = new RuleType(240);

        public static readonly RuleType R_SPEC_TEMPLATE = new RuleType(250);

        public static readonly RuleType R_LAMBDA = new RuleType(260);
        public static readonly RuleType R_LAMBDA_PARAM = new RuleType(261);
        public static readonly RuleType R_LAMBDA_AGUMENTS = new RuleType(262);

        public static readonly RuleType R_LINE = new RuleType(310);

        public static readonly RuleType R_CONDITION = new RuleType(501);
        public static readonly RuleType R_INVERT = new RuleType(502);

        public static readonly RuleType R_COMPARE = new RuleType(520);
        public static readonly RuleType R_EQ = new RuleType(530);
        public static readonly RuleType R_LOGIC = new RuleType(540);
        public static readonly RuleType R_CHOISE = new RuleType(600);

        public static readonly RuleType R_FUNC_ARGS = new RuleType(601);
        public static readonly RuleType R_MEMBER_ACCESS = new RuleType(602);
        public static readonly RuleType R_SAFE_MEMBER_ACCESS = new RuleType(603);

        /// <summary>
        /// The array lists each rule declared above, in a fixed order. A new rule must also be
        /// added here to appear in it.
        /// </summary>
        private static RuleType[] Get_values()
        {
            if (values == null)
            {
                values = new RuleType[]
                {
                    R_SUM, R_MUL, R_EXP, R_EXPR, R_MATH_VALUE, R_INVERT, R_NEGATIVE, R_COMPARE, R_EQ, R_LOGIC, R_CHOISE,
                    R_SPEC_FORMAT, R_SPEC_MATH, R_SPEC_COND, R_SPEC_CHOISE, R_SPEC_TEMPLATE, R_LINE, R_LAMBDA, R_LAMBDA_PARAM,
                    R_LAMBDA_AGUMENTS, R_CONDITION, R_FUNC_ARGS, R_MEMBER_ACCESS, R_SAFE_MEMBER_ACCESS
                };
            }
            return values;
        }

        /// <summary>
        /// Formats the node's ruleId with ToString. The RuleType instance itself is not used.
        /// </summary>
        public string StrRule(RuleNode rule)
        {
            return rule.ruleId.ToString();
        }

        /// <summary>
        /// Joins the text forms with single spaces, so [R_SUM, R_MUL] gives "sum R_SUM(421) mul
        /// R_MUL(422)". A null or empty array gives null, not an empty string.
        /// </summary>
        public static string StrTokens(RuleType[] rules)
        {
            string result = null;
            if (rules != null && rules.Length > 0)
            {
                result = rules[0].ToString();
                for (int i = 1; i < rules.Length; i++)
                {
                    result += " " + rules[i];
                }
            }
            return result;
        }

        /// <summary>
        /// The map is rebuilt on every call. Each entry pairs a short label with the field name and
        /// number, so R_EXPR prints as "expr R_EXPR(404)".
        /// </summary>
        public static string RuleToString(RuleType rule)
        {
            string result;
            var map = new Dictionary<int, string>
            {
                {R_SUM.indexToken, "sum " + "R_SUM(" + R_SUM.indexToken + ")"},
                {R_MUL.indexToken, "mul " + "R_MUL(" + R_MUL.indexToken + ")"},
                {R_EXP.indexToken, "exp " + "R_EXP(" + R_EXP.indexToken + ")"},
                {R_EXPR.indexToken, "expr " + "R_EXPR(" + R_EXPR.indexToken + ")"},
                {R_MATH_VALUE.indexToken, "val " + "R_MATH_VALUE (" + R_MATH_VALUE.indexToken + ")"},
                {R_INVERT.indexToken, "not " + "R_INVERT(" + R_INVERT.indexToken + ")"},
                {R_NEGATIVE.indexToken, "- " + "R_NEGATIVE(" + R_NEGATIVE.indexToken + ")"},
                {R_COMPARE.indexToken, "compare " + "R_COMPARE(" + R_COMPARE.indexToken + ")"},
                {R_EQ.indexToken, "eq " + "R_EQ(" + R_EQ.indexToken + ")"},
                {R_LOGIC.indexToken, "logic " + "R_LOGIC (" + R_LOGIC.indexToken + ")"},
                {R_CHOISE.indexToken, "choise " + "R_CHOISE(" + R_CHOISE.indexToken + ")"},
                {R_SPEC_FORMAT.indexToken, "$F[ " + "R_SPEC_FORMAT(" + R_SPEC_FORMAT.indexToken + ")"},
                {R_SPEC_MATH.indexToken, "$M[ " + "R_SPEC_MATH(" + R_SPEC_MATH.indexToken + ")"},
                {R_SPEC_COND.indexToken, "$C[ " + "R_SPEC_COND(" + R_SPEC_COND.indexToken + ")"},
                {R_SPEC_CHOISE.indexToken, "$T[ " + "R_SPEC_CHOISE(" + R_SPEC_CHOISE.indexToken + ")"},
                {R_SPEC_TEMPLATE.indexToken, "template " + "R_SPEC_TEMPLATE(" + R_SPEC_TEMPLATE.indexToken + ")"},
                {R_LINE.indexToken, "text " + "R_LINE(" + R_LINE.indexToken + ")"},
                {R_LAMBDA.indexToken, "lambda " + "R_LAMBDA(" + R_LAMBDA.indexToken + ")"},
                {R_LAMBDA_PARAM.indexToken, "aliase " + "R_LAMBDA_PARAM(" + R_LAMBDA_PARAM.indexToken + ")"},
                {R_LAMBDA_AGUMENTS.indexToken, "alias-def " + "R_LAMBDA_AGUMENTS(" + R_LAMBDA_AGUMENTS.indexToken + ")"},
                {R_CONDITION.indexToken, "cond " + "R_CONDITION(" + R_CONDITION.indexToken + ")"},
                {R_FUNC_ARGS.indexToken, "args " + "R_FUNC_ARGS(" + R_FUNC_ARGS.indexToken + ")"},
                {R_MEMBER_ACCESS.indexToken, ". " + "R_MEMBER_ACCESS(" + R_MEMBER_ACCESS.indexToken + ")"},
                {R_SAFE_MEMBER_ACCESS.indexToken, "?. " + "R_SAFE_MEMBER_ACCESS(" + R_SAFE_MEMBER_ACCESS.indexToken + ")"}
            };
            // A rule is matched by number alone, so any instance carrying a registered number
            // prints under that entry.
            if(map.ContainsKey(rule.indexToken))
            {
                result = map[rule.indexToken];
            }
            else
            {
                // Fallback for an unregistered number. The type name is formatted instead of rule,
                // since ToString calls back into this method and would recurse.
                result = "<!" + rule.GetType() + "!>";
            }

            return result;
        }

        /// <summary>
        /// Преобразует текстовое представление.
        /// </summary>
        public override string ToString()
        {
            // String concatenation of a rule, as in StrTokens, reaches RuleToString through here.
            return RuleToString(this); 
        }
    }
}
