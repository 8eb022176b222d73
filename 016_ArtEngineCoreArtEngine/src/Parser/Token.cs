/*
 * Holds one lexed token: its TokenType kind, its start and end positions, and its text in value.
 */
namespace ArtEngine.Core.ArtEngine.Parser
{
    /// <summary>
    /// Описывает токен.
    /// </summary>
    public class Token
    {
        public TokenType kind;
        public int start;
        public int end;
        public string value;

        /// <summary>
        /// Positions default to -1 when not given, and value stays null until set.
        /// </summary>
        public Token(TokenType kind, int start = -1, int end = -1)
        {
            this.kind = kind;
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Преобразует токен в текстовое представление.
        /// </summary>
        public override string ToString()
        {
            return this.value;
        }
    }
}
