/*
 * Turns a template string or a bare expression into a flat list of tokens, each with start and
 * exclusive end offsets into the input. ReadString begins in text mode and reads plain text up to
 * a '{' or '$', then switches to ReadToken for the inline part. _isInlineExpression counts open
 * '{' and '$X[' markers, and a '}' or ']' that brings it back to zero returns the reader to text
 * mode. ReadExpr reads only expression tokens. Both drop whitespace and empty tokens, stop at EOL
 * or INVALID, and throw ParserError when reading stopped short of the input's end.
 */
using System.Text;
using System.Collections.Generic;
using Monosyne.Ext;

namespace ArtEngine.Core.ArtEngine.Parser
{
	public class Lexer
	{
		private bool _isValid = true;
		/// <summary>
		/// Index of the next character to read; -1 until the first Reset.
		/// </summary>
		private int _readerPos = -1;
		private List<Token> _tokens;
		private string _input;
		/// <summary>
		/// Nesting depth of open '{' and '$X[' markers; ReadString treats zero as meaning that a
		/// closing '}' or ']' hands control back to plain text.
		/// </summary>
		private int _isInlineExpression = 0;

		public bool IsValid() { return _isValid; }
		public List<Token> GetTokens() { return _tokens; }
		public string GetInput() { return _input; }

		public Token ReadAtom(string input)
		{
			Reset(input);
			var t = ReadToken();
			SetValue(t);

			return t;
		}

		public List<Token> ReadExpr(string input)
		{
			// ReadAtom resets position, depth and token list and yields the first token, so the
			// loop below continues from that position.
			Token t = ReadAtom(input);
			while (t.kind != TokenType.EOL && t.kind != TokenType.INVALID)
			{
				if (t.start != t.end && t.kind != TokenType.T_SPACE)
				{
					_tokens.Add(t);
				}

				t = ReadToken();
				SetValue(t);
			}

			// The check is on position, not token kind: EOL always leaves the reader one past the
			// end, while an INVALID token throws unless it reached the end of the input.
			_isValid = _readerPos >= input.Length;
			if (!_isValid)
			{
				throw new ParserError(0, t.start, "Invalid character '" + t + "'");
			}

			return _tokens;
		}


		/// <summary>
		/// Читает и возвращает токены строки, или генерирует ошибку
		/// </summary>
		/// <param name="input">Входная строка</param>
		/// <returns>Таблица токенов</returns>
		public List<Token> ReadString(string input)
		{
			Reset(input);			
			// Starts in text mode: characters up to the first '"', '{', '$' or the end form a
			// T_TEXT token, which is dropped when empty.
			Token t = ContinueStringToken(new Token(TokenType.T_TEXT, 0, 0), 0x22/*'"'*/);
			SetValue(t);			

			while (t.kind != TokenType.EOL && t.kind != TokenType.INVALID)
			{
				if (t.start != t.end && t.kind != TokenType.T_SPACE)
				{
					_tokens.Add(t);
				}

				// Если встретили закрывающую }, которая не внутри выражения, то значит это неучтенная } в тексте, и начинает читаться строка
				if ((t.kind == TokenType.T_END_TEMPLATE || t.kind == TokenType.T_END_SPECIAL) && _isInlineExpression == 0)
				{
					// For "Hi {name} there": text "Hi ", then '{' raises depth to 1, name, then
					// '}' drops it to 0, so " there" is read here as text again.
					t = ContinueStringToken(new Token(TokenType.T_TEXT, _readerPos, _readerPos), 0x22/*'"'*/);
				}
				else
				{
					t = ReadToken();
				}

				SetValue(t);
			}

			_isValid = _readerPos >= _input.Length;
			if (!_isValid)
			{
				throw new ParserError(0, t.start, "Invalid character '" + t + "'");
			}

			return _tokens;
		}


		private void Reset(string input)
		{
			_readerPos = 0;
			_isInlineExpression = 0;
			_input = input;
			_tokens = new List<Token>();
		}

		/// <summary>
		/// Both helpers move the read position by one and, when a token is passed, set its
		/// exclusive end to the new position.
		/// </summary>
		private void PrevChar(Token token = null)
		{
			_readerPos--;
			if (token != null) token.end = _readerPos;
		}

		private void NextChar(Token token = null)
		{
			_readerPos++;
			if (token != null) token.end = _readerPos;
		}

		private int? Peek(int increment = 0)
		{
			if (_input == null || _readerPos + increment >= _input.Length)
			{
				return null;
			}
				
			// Reads the char code directly, so indexes line up with the string and non-ASCII
			// chars keep their own codes.
			return (int)_input[_readerPos + increment];
		}

		private bool Match(int code)
		{
			var curCode = Peek(0);
			return curCode != null && curCode == code;
		}

		private bool MatchAny(int[] codes)
		{
			var curCode = Peek(0);
			return curCode != null && System.Array.IndexOf(codes, curCode.Value) != -1;
		}
		
		/// <summary>
		/// Устанавливает значение токена
		/// </summary>
		/// <param name="t">Токен</param>
		private void SetValue(Token t)
		{
			// The EOL token ends one past the input, so it gets an empty string; a token with no
			// span gets null. For start 4 and end 8 the value is the four characters from index 4.
			int end = t.end;
			if (t.end > _input.Length)
			{
				t.value = string.Empty;
			}
			else
			{
				t.value = (end > t.start) ? _input.Substring(t.start, end - t.start) : null;
			}				
		}

		/// <summary>
		/// Создает токен заданного типа и сразу читает символ
		/// </summary>
		/// <param name="kind">Тип токена</param>
		/// <returns>Токен</returns>
		private Token StartToken(TokenType kind)
		{
			// Each token started here covers at least its first character, since the position
			// advances once before returning.
			Token t = new Token(kind, _readerPos, _readerPos);
			NextChar(t);
			return t;
		}

		private Token ReadToken()
		{
			// Checks run in a fixed order, so '{', '}', '$' and ']' are claimed before the
			// operator check and digits before identifiers; a character matching none becomes a
			// one-character INVALID token.
			if (IsEOF())
			{
				return StartToken(TokenType.EOL);
			}
			
			if (MatchAny(Char.WHITESPACE))
			{
		  		return ReadWhiteSpaceToken ();
			}

			// Test for text template 
			if (IsStartTemplate())
			{
				return ReadStartTemplate();
			}

			if (IsEndTemplate())
			{
				return ReadEndTemplate();
			}

			//Test for speacial $()
			if (IsStartSpecial())
			{
				return ReadStartSpecial();
			}

			if (IsEndSpecial())
			{
				return ReadEndSpecial();
			}

			if (IsDigit())
			{
				return ReadNumberToken();
			}

			if (IsOperation())
			{
				return ReadOperationToken();
			}

			if (Match(0x22)) //"
			{
				return ReadStringToken(0x22); //"
			}

			if (Match(0x27)) //'
			{
				return ReadStringToken(0x27); //'
			}

			// An identifier may start with an ASCII letter or '_'; any other character, non-ASCII
			// letters included, falls through to INVALID.
			if (IsLetter() || Match(0x5F))
			{
				return ReadIdentifierToken();
			}

			return StartToken(TokenType.INVALID);
		}

		private bool IsEOF() { return _readerPos >= _input.Length; }
		private bool IsDigit()
		{
			int? code = Peek();
			return code != null && code >= 0x30 && code <= 0x39;
		}
		private bool IsUpperLetter()
		{
			int? code = Peek();
			return code != null && code >= 0x41 && code <= 0x5A;
		}
		private bool IsLowerLetter()
		{
			int? code = Peek();
			return code != null && code >= 0x61 && code <= 0x7A;
		}
		private bool IsLetter()
		{
			return IsUpperLetter() || IsLowerLetter();
		}

		private Token ReadNumberToken()
		{
			var t = StartToken(TokenType.T_INT);
			AppendDigit(t);

			// Peek(1) looks past the '.', so "3.14" becomes T_NUM, while in "3." or "3.x" the '.'
			// is left for the operator reader as member access.
			var nextCode = Peek(1);
			var isDigit = nextCode != null && nextCode >= 0x30 && nextCode <= 0x39;
			if (Match(0x2E) && isDigit)
			{
				t.kind = TokenType.T_NUM;
				NextChar(t);
				AppendDigit(t);
			}

			return t;
		}

		private void AppendDigit(Token token)
		{
			while (IsDigit() && !IsEOF())
			{
				NextChar(token);
			}
		}

		private Token ReadStringToken(int endCode)
		{
			// Skips the opening quote so the token span, and later its value, excludes it; the
			// final NextChar steps over the closing quote.
			NextChar();

			Token t = new Token(TokenType.T_TEXT, _readerPos, _readerPos);

			ContinueStringToken(t, endCode);

			NextChar();
			return t;
		}


		/// <summary>
		/// Возвращает токен строки
		/// </summary>
		/// <param name="token">Токен, продолжаем читать</param>
		/// <param name="endCode">Ожидаемый код окончания строки</param>
		private Token ContinueStringToken(Token token, int endCode)
		{
			// Text also stops at '{' and '$', so inline markers inside a text run are tokenized
			// separately.
			while (!Match(endCode) && !IsEOF() && !IsStartTemplate() && !IsStartSpecial())
			{
				NextChar(token);
			}

			return token;
		}

		private Token ReadIdentifierToken()
		{
			Token t = StartToken(TokenType.T_NAME);

			while (IsLetter() || Match(0x5F /*_*/)|| IsDigit())
			{
				NextChar(t);
			}

			SetValue(t);

			// Only these exact spellings, null included, become T_BOOL; other casings such as TRUE
			// stay T_NAME.
			switch (t.value)
			{
			case "true":
			case "True":
			case "false":
			case "False":
			case "null":
				t.kind = TokenType.T_BOOL;
				break;
			default:
				break;
			}

			return t;
		}

		private bool IsStartTemplate()
		{
			return Match(123); // {
		}

		private Token ReadStartTemplate()
		{
			_isInlineExpression++;
			return StartToken(TokenType.T_START_TEMPLATE);
		}

		private bool IsEndTemplate()
		{
			return Match(125); // }
		}

		private Token ReadEndTemplate()
		{
			_isInlineExpression--;
			return StartToken(TokenType.T_END_TEMPLATE);
		}

		private bool IsStartSpecial()
		{
			return Match(36); // $
		}
		


		/// <summary>
		/// Accepts '$' plus one of M, T, C or F in either case, with digits allowed after F, and
		/// then '['; for "$F2[" the token spans all four characters. A '$' followed by any other
		/// character yields a one-character INVALID token, and a missing '[' makes the whole token
		/// INVALID without raising the depth.
		/// </summary>
		private Token ReadStartSpecial()
		{
			Token t = StartToken(TokenType.INVALID);
			if (MatchAny(new []{ 0x4D, 0x6D })) // M,m
			{
				t.kind = TokenType.T_START_MATH_EXPRESSION;					
				NextChar(t);
			}
			else if (MatchAny(new []{ 0x54, 0x74 })) // T,t
			{
				t.kind = TokenType.T_START_CHOISE;					
				NextChar(t);
			}
			else if (MatchAny(new []{ 0x43, 0x63 })) // C,c
			{
				t.kind = TokenType.T_START_CONDITION;
				NextChar(t);
			}
			else if (MatchAny(new []{ 0x46, 0x66 })) // F,f
			{
				t.kind = TokenType.T_START_FORMAT;
				NextChar(t);

				AppendDigit(t);
			}
			else
			{
				return t;
			}


			// Теперь проверяем на [                
			if (Match(0x5B)) // [
			{
				NextChar(t);
				_isInlineExpression++;
			}
			else
			{
				t.kind = TokenType.INVALID;
			}
				

			return t;
		}

		private bool IsEndSpecial()
		{
			int? code = Peek();

			return code != null && code == 0x5D; // ]
		}

		private Token ReadEndSpecial()
		{
			// Shares the depth counter with every opener, whether '{' or '$X['.
			_isInlineExpression--;
			return StartToken(TokenType.T_END_SPECIAL);
		}


		private bool IsOperation()
		{
			return MatchAny(new[] { 0x2B, 0x2D, 0x2A, 0x2F, 0x25, 0x5E, 0x3C, 0x3E, 0x28, 0x29, 0x3D, 0x21, 0x26, 0x7C, 0x3F, 0x3A, 0x2E, 0x2C });
		}
		
		private Token ReadOperationToken()
		{
			var t = new Token(TokenType.INVALID, _readerPos, _readerPos);

			List<int> codes = new List<int>();
			// Сооружаем непрерывную последоватеьность оператов(+-+-****<>...) длиной до N
			// в массиве кодов операторов
			while (IsOperation() && !IsEOF())
			{
				codes.Add((int)Peek());
				NextChar( t );
			}

			// Сбрасываем тип токена
			t.kind = TokenType.INVALID;

			// Таблица кодов операторов 
			Dictionary<int[], TokenType> opCodeTable = 
				new Dictionary<int[], TokenType> {
					{ new []{0x2B}, TokenType.T_ADD },                  //+       
					{ new []{0x2D}, TokenType.T_SUB },                  //-       
					{ new []{0x2A}, TokenType.T_MUL },                  //*      
					{ new []{0x2F}, TokenType.T_DIV },                  ///       
					{ new []{0x5E}, TokenType.T_POW },                  //^
					{ new []{0x25}, TokenType.T_REMAINDER },//%
					{ new []{0x3C}, TokenType.T_LT },                   //<     
					{ new []{0x3C, 0x3D}, TokenType.T_EQLT },           //<=    
					{ new []{0x3D}, TokenType.T_EQ },                   //=
					{ new []{0x3E}, TokenType.T_GT },                   //>
					{ new []{0x3E, 0x3D }, TokenType.T_EQGT },          //>=
					{ new []{ 0x28 }, TokenType.T_LP },                 //(
					{ new []{ 0x29 }, TokenType.T_RP },                 //)
					{ new []{ 0x3D, 0x3D }, TokenType.T_EQ },           //==
					{ new []{ 0x21, 0x3D }, TokenType.T_NEQ },          //!= 
					{ new []{ 0x21 }, TokenType.T_NOT },                //!
					{ new []{ 0x26, 0x26 }, TokenType.T_AND },          // &&
					{ new []{ 0x7C, 0x7C }, TokenType.T_OR },           // ||
					{ new[] { 0x3D, 0x3E}, TokenType.LAMBDA },          // =>
					{ new[] { 0x3F }, TokenType.QUESTION },             // ?
					{ new[] { 0x3A }, TokenType.COLON },                // :
					{ new[] { 0x2E }, TokenType.MEMBER_ACCESS },        // .
					{ new[] { 0x2C }, TokenType.COMMA },                // ,
				};

			// Ищем токен с комбинацие операторов
			while (t.kind == TokenType.INVALID && codes.Count > 0)
			{
				TokenType codeType = TokenType.INVALID;

				foreach (var entry in opCodeTable)
				{
					if (entry.Key.Length != codes.Count) continue;

					for (int index = 0; index < entry.Key.Length; index++)
					{
						if (entry.Key[index] != codes[index])
						{
							break;
						}

						if (index == entry.Key.Length - 1)
						{
							codeType = entry.Value;
						}
					}
				}

				t.kind = codeType;

				// Если не нашли,то отрезаем последний код и откатываем указатель позиции чтения по исходной строке на шаг назад
				if (t.kind == TokenType.INVALID)
				{
					codes.RemoveAt(codes.Count - 1);
					PrevChar(t);
				}
			}
				

			return t;
		}

		private Token ReadWhiteSpaceToken()
		{
			// A run of whitespace becomes one T_SPACE token, which both read loops drop.
			Token t = StartToken(TokenType.T_SPACE);
			
			while (MatchAny (Char.WHITESPACE) && !IsEOF())
			{
				NextChar(t);
			}

			return t;
		}
	}
}
