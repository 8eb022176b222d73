/*
 * Exception thrown by the lexer and parser, carrying a row, a column offset and the message also
 * passed to Exception.
 */
using System;
namespace ArtEngine.Core.ArtEngine.Parser
{
	public class ParserError : Exception
	{
		public int    row;
		public int    col;
		public string message;

		public ParserError(int row, int col, string message)
			: base(message)
		{
			this.row = row;
			this.col = col;
			this.message = message;
		}
	}
}
