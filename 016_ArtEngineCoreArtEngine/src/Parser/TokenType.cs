/*
 * Defines the lexer's token kinds as static TokenType instances, each tagged with an IndexToken
 * number, in the style of a class-based enumeration. Two values are equal when their numbers
 * match, and the hash code is that number, so kinds work as dictionary keys and in set lookups.
 * Text forms come from the TokenToStr table keyed by number, reached through ToString, StrToken
 * and StrTokens. Get_values lazily caches the declared instances in one array.
 */
using System;
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Parser
{
    /// <summary>
    /// Описывает тип токена.
    /// </summary>
    public class TokenType : IEquatable<TokenType>
    {
        #region Types

        // System
        public static readonly TokenType INVALID = new TokenType(0);
        /// <summary>
        /// Each number must be unique among kinds, because TokenToStr is keyed by number and Equals
        /// treats matching numbers as the same kind.
        /// </summary>
        public static readonly TokenType EPSILON = new TokenType(1);
        public static readonly TokenType EOL = new TokenType(2);
        public static readonly TokenType T_SPACE = new TokenType(3);
        public static readonly TokenType ESCAPE = new TokenType(4);

        // Литералы
        public static readonly TokenType T_TEXT = new TokenType(11);
        public static readonly TokenType T_INT = new TokenType(12);
        public static readonly TokenType T_NUM = new TokenType(13);
        public static readonly TokenType T_BOOL = new TokenType(15);

        public static readonly TokenType T_NAME = new TokenType(17);

        // Операторы
        public static readonly TokenType T_LP = new TokenType(20);              // (
        public static readonly TokenType T_RP = new TokenType(21);              // )
        public static readonly TokenType T_ADD = new TokenType(22);             // +
        public static readonly TokenType T_SUB = new TokenType(23);             // -
        public static readonly TokenType T_MUL = new TokenType(24);             // *
        public static readonly TokenType T_DIV = new TokenType(25);             // /
        public static readonly TokenType T_POW = new TokenType(26);             // ^
        public static readonly TokenType T_REMAINDER = new TokenType(27);       // %

        public static readonly TokenType T_EQ = new TokenType(30);              // ==
        public static readonly TokenType T_NEQ = new TokenType(31);             // !=
        public static readonly TokenType T_LT = new TokenType(32);              // <
        public static readonly TokenType T_EQLT = new TokenType(33);            // <=
        public static readonly TokenType T_GT = new TokenType(34);              // >
        public static readonly TokenType T_EQGT = new TokenType(35);            // >=

        public static readonly TokenType T_AND = new TokenType(36);             // &&
        public static readonly TokenType T_OR = new TokenType(37);              // ||
        public static readonly TokenType T_NOT = new TokenType(38);             // !

        public static readonly TokenType LAMBDA = new TokenType(40);            // args => {}
        public static readonly TokenType MEMBER_ACCESS = new TokenType(41);     // .
        public static readonly TokenType COMMA = new TokenType(42);             //',' with list

        public static readonly TokenType QUESTION = new TokenType(50);          // ?
        public static readonly TokenType COLON = new TokenType(60);             // :

        public static readonly TokenType T_START_TEMPLATE = new TokenType(70);          // {
        public static readonly TokenType T_END_TEMPLATE = new TokenType(71);  // }

        public static readonly TokenType T_START_CONDITION = new TokenType(72);         // C[
        public static readonly TokenType T_START_MATH_EXPRESSION = new TokenType(73);   // M[
        public static readonly TokenType T_START_CHOISE = new TokenType(74);            // T[
        public static readonly TokenType T_START_FORMAT = new TokenType(76);            // F[
        public static readonly TokenType T_END_SPECIAL = new TokenType(77);             // ]

        #endregion

        #region Incapsulated

        /// <summary>
        /// Filled on the first call to Get_values and then reused.
        /// </summary>
        private static TokenType[] values;

        /// <summary>
        /// Index of token in all types of tokens.
        /// </summary>
        public int IndexToken { get; }

        /// <summary>
        /// Создает новый (возможно неизвестный) тип.
        /// </summary>
        protected TokenType(int indexToken)
        {
            // The typed Equals and GetHashCode compare only this number.
            IndexToken = indexToken;
        }

        /// <summary>
        /// An instance method that fills the shared static cache. It lists the kinds in a fixed
        /// order that does not follow their numbers.
        /// </summary>
        private TokenType[] Get_values()
        {
            if (values == null)
            {
                values = new TokenType[]
                {
                    INVALID, EPSILON, EOL, T_SPACE, T_TEXT, T_INT, T_NUM, T_BOOL, T_NAME, T_LP, T_RP, T_ADD, T_SUB, T_MUL, T_DIV,
                    T_POW, T_REMAINDER, T_EQ, T_NEQ, T_LT, T_EQLT, T_GT, T_EQGT, T_AND, T_OR, T_NOT, LAMBDA, QUESTION, COLON,
                    MEMBER_ACCESS, COMMA, T_START_TEMPLATE, T_END_TEMPLATE, T_START_CONDITION, T_START_MATH_EXPRESSION, T_START_CHOISE
                    , T_START_FORMAT, T_END_SPECIAL
                };
            }
            return values;
        }

        #endregion

        #region String representation

        /// <summary>
        /// Static initializers run in declaration order, so this table must stay below the token
        /// fields. Placed above them, the IndexToken reads would hit null fields and the type
        /// initializer would fail. A repeated key also makes the initializer throw. INVALID and
        /// T_NOT share the text &lt;!&gt; but have different numbers, so both entries are allowed.
        /// </summary>
        private static readonly Dictionary<int, string> TokenToStr
            = new Dictionary<int, string>
            {
                {EPSILON.IndexToken, "e"},
                {EOL.IndexToken, "$"},
                {INVALID.IndexToken, "<!>"},
                {T_SPACE.IndexToken, " "},
                {ESCAPE.IndexToken, "<escape>"},
                {T_TEXT.IndexToken, "<txt>"},
                {T_INT.IndexToken, "<int>"},
                {T_NUM.IndexToken, "<num>"},
                {T_NAME.IndexToken, "<var>"},
                {T_BOOL.IndexToken, "<bool>"},
                {T_LP.IndexToken, "'('"},
                {T_RP.IndexToken, "')'"},
                {T_ADD.IndexToken, "'+'"},
                {T_SUB.IndexToken, "'-'"},
                {T_MUL.IndexToken, "'*'"},
                {T_DIV.IndexToken, "'/'"},
                {T_POW.IndexToken, "<^>"},
                {T_REMAINDER.IndexToken, "'%'"},
                {T_EQ.IndexToken, "<==>"},
                {T_NEQ.IndexToken, "<!=>"},
                {T_LT.IndexToken, "<lt>"},
                {T_EQLT.IndexToken, "<less_eq>"},
                {T_GT.IndexToken, "<gt>"},
                {T_EQGT.IndexToken, "<great_eq>"},
                {T_AND.IndexToken, "<&&>"},
                {T_OR.IndexToken, "<||>"},
                {T_NOT.IndexToken, "<!>"},
                {LAMBDA.IndexToken, "'lambda'"},
                {COLON.IndexToken, "':'"},
                {QUESTION.IndexToken, "'?'"},
                {COMMA.IndexToken, "','"},
                {MEMBER_ACCESS.IndexToken, "'.'"},
                {T_START_TEMPLATE.IndexToken, "'{'"},
                {T_END_TEMPLATE.IndexToken, "'}'"},
                {T_START_CONDITION.IndexToken, "'C['"},
                {T_START_MATH_EXPRESSION.IndexToken, "'M['"},
                {T_START_CHOISE.IndexToken, "'T['"},
                {T_START_FORMAT.IndexToken, "'F['"},
                {T_END_SPECIAL.IndexToken, "']'"},
            };

        #endregion

        /// <summary>
        /// Строковое представление токена.
        /// </summary>
        public string StrToken(Token token)
        {
            // Calls ToString on the kind, which yields the mapped text.
            return token.kind.ToString();
        }

        /// <summary>
        /// Строковое представление токенов.
        /// </summary>
        /// <param name="tokens">Токены, которые надо преобразовать.</param>
        public string StrTokens(TokenType[] tokens)
        {
            // Unlike RuleType.StrTokens, a null or empty array gives an empty string here. For
            // [T_LP, T_INT, T_RP] the result is '(' <int> ')' joined with single spaces.
            string result = string.Empty;
            if (tokens != null && tokens.Length > 0)
            {
                result = tokens[0].ToString();
                for (int i = 1; i < tokens.Length; i++)
                {
                    result += " " + tokens[i].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Строковое представление типа.
        /// </summary>
        public string TokenToString(TokenType token)
        {
            // Unknown numbers go to "<!" + type name + "!>"; token itself is not formatted, since
            // ToString calls back into this method and would recurse.
            return TokenToStr.ContainsKey(token.IndexToken) ? TokenToStr[token.IndexToken] : "<!" + token.GetType() + "!>";
        }

        /// <summary>
        /// Строковое представление типа.
        /// </summary>
        public override string ToString()
        {
            // Every string form of a kind, including those built by StrTokens and StrToken, ends
            // up here.
            return TokenToString(this);
        }

        #region Equals

        /// <summary>
        /// Проверяет, эквивалентен ли данный тип указанному.
        /// </summary>
        public bool Equals(TokenType other)
        {
            // == compares references here, since the class declares no operator overload.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Distinct instances built with the same number count as equal.
            return IndexToken == other.IndexToken;
        }

        /// <summary>
        /// Проверяет, эквивалентен ли данный тип указанному.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The object overload also requires the exact same runtime type. A subclass instance
            // with an equal number is unequal here, though the typed Equals accepts it.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TokenType)obj);
        }

        /// <summary>
        /// Генерирует уникальное число для текущего экземпляра.
        /// </summary>
        /// <returns>Уникальное число для текущего экземпляра.</returns>
        public override int GetHashCode()
        {
            // Returning the number keeps hashes consistent with Equals: kinds the typed Equals
            // calls equal share a number, so they share a hash.
            return IndexToken;
        }

        #endregion
    }
}
