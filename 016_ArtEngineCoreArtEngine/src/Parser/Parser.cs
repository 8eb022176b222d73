/*
 * Builds a KTreeNode tree from a lexer token array by recursive descent, with one cursor,
 * _curIndex, that every rule moves forward. ParseTo treats a template line as a sequence of text
 * leaves, '{name}' templates and '$M[', '$C[', '$T[' and '$F[' sections. Those sections descend
 * into the expression rules Logic, Eq, Сompare, Sum, Mul, Exp and MathValue, from loosest to
 * tightest binding. Each level builds one RuleNode whose children alternate operand, operator leaf
 * and operand in source order, so associativity is left to whatever walks the tree. A mismatch
 * throws ParserError carrying the current token's start offset.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Monosyne.Ext;
using Linq.Extras;

namespace ArtEngine.Core.ArtEngine.Parser
{
	public class Parser
	{
		/// <summary>
		/// Sentinel returned by Head once the cursor passes the last token; the lexer's lists hold
		/// no EOL token, so running off the end is what reads as EOL here.
		/// </summary>
		public static Token EOL = new Token(TokenType.EOL, -1, -1);
		/// <summary>
		/// Sentinel that ParseFunctionArgument returns for an empty slot; callers compare against
		/// it by reference.
		/// </summary>
		public static KTreeNode EMPTY = new KTreeNode ();

		private Token[] _tokens;
		private int _curIndex;


		public string Name { get; }
		public Token Head
		{
			get
			{
				if (_tokens == null || _tokens.Length == 0 || _curIndex >= _tokens.Length)
				{ 
					return EOL;
				}

				return _tokens [_curIndex];
			}
		}

		public Parser (Token[] tokens)
		{
			_tokens = tokens;
			_curIndex = 0;
		}


		public RuleNode ParseString()
		{
			return ParseTo(new RuleNode(RuleType.R_LINE));
		}

		public KTreeNode Parse()
		{
			return ParseTo(new KTreeNode());
		}


		/// <summary>
		/// For token lists from the lexer's ReadExpr: one Sum and then the end of input, so
		/// leftover tokens make the Assert throw.
		/// </summary>
		public RuleNode ParseExpr()
		{
			RuleNode root = Sum();
			Assert (TokenType.EOL);

			return root;
		}


		public RuleNode ParseValue()
		{
			return MathValue ();
		}


		public T ParseTo<T>(T root) where T: KTreeNode
		{
			// The loop exits on any other token kind, and the Assert below then reports that token
			// as unexpected.
			while (MatchAny(new[]{ 
				TokenType.T_TEXT, 
				TokenType.T_START_TEMPLATE,
				TokenType.T_START_MATH_EXPRESSION,
				TokenType.T_START_CONDITION,
				TokenType.T_START_CHOISE, 
				TokenType.T_START_FORMAT,
				TokenType.T_END_TEMPLATE,
				TokenType.T_END_SPECIAL
			}))
			{
				if (Match(TokenType.T_TEXT))
				{
					root.Add(ParseLeaf());
				}

				else if (Match(TokenType.T_START_TEMPLATE))
				{
					root.Add (ParseTemplate ());
				}

				else if (Match(TokenType.T_START_MATH_EXPRESSION))
				{
					root.Add (ParseMathExpression ());
				}

				else if (Match(TokenType.T_START_CONDITION))
				{
					root.Add (ParseConditionExpression ());
				}

				else if (Match(TokenType.T_START_CHOISE))
				{
					root.Add (ParseChoiseExpression ());
				}

				else if (Match(TokenType.T_START_FORMAT))
				{
					root.Add (ParseFormatter ());
				}

				else if (MatchAny ( new[]{ TokenType.T_END_TEMPLATE, TokenType.T_END_SPECIAL} ) )
				{
					Next ();
				}

				else
				{
					throw new Exception ("Wrong symbol inside the string");
				}
			}

			Assert (TokenType.EOL);

			return root;
		}
		
		private void Next()
		{
			_curIndex++;
		}

		private bool Match (TokenType t)
		{
			// Compares the kinds' IndexToken values, while MatchAny uses Array.IndexOf on the
			// kinds themselves.
			return Head.kind.IndexToken == t.IndexToken;
		}

		private bool MatchAny(TokenType[] tokens)
		{
			return Array.IndexOf (tokens, Head.kind) != -1;
		}		

		/// <summary>
		/// Either consumes the expected token or throws; it never returns without advancing.
		/// </summary>
		private void AssertMsg(TokenType t, string msg)
		{
			if (Match(t))
			{				
				Next ();
			}
			else
			{
				Error ("Unexpected " + Head + "," + msg);
			}
		}

		private void Assert(TokenType t, string msg = null)
		{
			AssertMsg (t, msg ?? " must be " + t);
		}

		private void Error (string msg)
		{
			// row is always 0 here; col is the start offset of the current token, which is -1 for
			// the EOL sentinel.
			throw new ParserError (0, Head.start, msg);
		}



		private KLeaf ParseLeaf()
		{			
			KLeaf leaf = new KLeaf (Head);
			Next ();			
			return leaf;
		}

		/// <summary>
		/// The opening token is consumed but not stored; only the rule id records it.
		/// </summary>
		private RuleNode StartRule(RuleType id)
		{
			RuleNode root = new RuleNode (id);
			Next ();

			return root;
		}


		private RuleNode ParseChoiseExpression()
		{
			RuleNode root = StartRule (RuleType.R_SPEC_CHOISE);
			root.Add (Choise ());
			Assert (TokenType.T_END_SPECIAL);

			return root;
		}


		private RuleNode ParseTemplate()
		{
			RuleNode root = StartRule (RuleType.R_SPEC_TEMPLATE);
			root.Add(Identefier()); // аргумент
			Assert (TokenType.T_END_TEMPLATE);

			return root;
		}

		/// <summary>
		/// Parses a lambda alias written '&lt;name&gt;': StartRule consumes the '&lt;', and a
		/// '&gt;' must follow the identifier.
		/// </summary>
		private RuleNode ParseAlias()
		{
			RuleNode root = StartRule (RuleType.R_LAMBDA_PARAM);
			root.Add(Identefier()); // аргумент
			Assert (TokenType.T_GT);

			return root;
		}


		private RuleNode ParseConditionExpression()
		{
			RuleNode root = StartRule (RuleType.R_SPEC_COND);
			root.Add (ParseCondition ());
			Assert (TokenType.T_END_SPECIAL);

			return root;
		}


		private RuleNode ParseMathExpression()
		{
			RuleNode root = StartRule (RuleType.R_SPEC_MATH);
			root.Add ( Expr () );
			Assert (TokenType.T_END_SPECIAL);

			return root;
		}

		private RuleNode ParseFormatter()
		{
			// Unlike the other sections, the opening token is kept as the first child leaf, so a
			// formatter's digits, as in "$F2[", stay in its value. For "$F2[$M[x]]" the inner
			// section consumes the first ']' and the Assert below consumes the second.
			RuleNode root = new RuleNode (RuleType.R_SPEC_FORMAT);
			root.Add (ParseLeaf ());

			if (Match(TokenType.T_START_MATH_EXPRESSION))
			{
				root.Add (ParseMathExpression ());
			}
			else if (Match(TokenType.T_START_TEMPLATE))
			{
				root.Add (ParseTemplate ());
      }
			else if (MatchAny(new[]{ TokenType.T_INT, TokenType.T_NUM }))
			{
				root.Add (Expr ());
			}
			else
			{
				Error ("Unexpected node " + Head + ", only math and templeate expressions allowed inside the formatting");
			}

			Assert (TokenType.T_END_SPECIAL);

			return root;
		}



		/// ==========================================
		/// Выражения
		/// ==========================================
		private RuleNode Choise()
		{
			// Expects condition ? value : value, as in "$T[a > 1 ? 2 : 3]"; the branches are Sum
			// expressions, so a comparison there needs parentheses.
			RuleNode root = new RuleNode(RuleType.R_CHOISE);
			root.Add(Logic());
			Assert(TokenType.QUESTION);
			root.Add(Sum());
			Assert(TokenType.COLON);
			root.Add(Sum());
			return root;
		}


		private RuleNode Logic()
		{
			RuleNode root = new RuleNode(RuleType.R_LOGIC);
			root.Add(Eq());
			while (MatchAny(new[] { TokenType.T_AND, TokenType.T_OR }))
			{
				root.Add(ParseLeaf());
				root.Add(Eq());
			}
			return root;
		}


		private RuleNode Eq()
		{
			RuleNode root = new RuleNode(RuleType.R_EQ);
			root.Add(Сompare()); // 123 == 342 == 444
			while (MatchAny(new[] { TokenType.T_EQ, TokenType.T_NEQ }))
			{
				root.Add(ParseLeaf());
				root.Add(Сompare());
			}
			
			return root;
		}


		private RuleNode Сompare()
		{
			RuleNode root = new RuleNode(RuleType.R_COMPARE);
			root.Add(Sum()); // Id*2/23 < 32 |OR| Id*2/23 <= 32 |OR| Id*2/23 > 32 |OR| Id*2/23 >= 32
			while (MatchAny(new[] { TokenType.T_GT, TokenType.T_EQGT, TokenType.T_LT, TokenType.T_EQLT }))
			{
				root.Add(ParseLeaf());
				root.Add(Sum());
			}

			return root;
		}


		private RuleNode Sum()
		{
			// 123 + 322 - 42/6+(1+1)+дистанция(долина, москва) < 100
			RuleNode root = new RuleNode(RuleType.R_SUM);
			// For "1+2*3" the node holds Mul(1), '+', Mul(2, '*', 3), so '*' binds inside the
			// second operand.
			root.Add(Mul());
			while (MatchAny(new[] { TokenType.T_ADD, TokenType.T_SUB }))
			{
				root.Add(ParseLeaf());
				root.Add(Mul());
			}
			return root;
		}


		private RuleNode Mul()
		{
			RuleNode root = new RuleNode(RuleType.R_MUL);
			// 123/322/42*(10+322)
			//1024E324
			root.Add(Exp());
			while (MatchAny(new[] { TokenType.T_MUL, TokenType.T_DIV, TokenType.T_REMAINDER }))
			{
				root.Add(ParseLeaf());
				root.Add(Exp());
			}
			return root;
		}

		private RuleNode Exp()
		{
			// 15^2 * 3^2 - 45;
			RuleNode root = new RuleNode(RuleType.R_EXP);
			root.Add(MathValue());
			// Repeated '^' stays flat: 2^3^2 gives the children 2, '^', 3, '^', 2.
			while (Match(TokenType.T_POW))
			{
				root.Add(ParseLeaf());
				root.Add(MathValue());
			}
			return root;
		}

		private RuleNode MathValue()
		{
			RuleNode root = new RuleNode(RuleType.R_MATH_VALUE);

			// Если число или текст
			if (MatchAny(new[] { TokenType.T_INT, TokenType.T_NUM, TokenType.T_TEXT, TokenType.T_BOOL }))
			{
				root.Add(ParseLeaf());
			}
			// Если идентификатор или вызов функции
			else if (Match(TokenType.T_NAME))
			{
				root.Add(Identefier());
			}
			// Если группа
			else if (Match(TokenType.T_LP))
			{
				Next();
				// A group restarts at Logic, so comparisons, && and || are allowed inside
				// parentheses.
				root.Add(Logic());
				AssertMsg(TokenType.T_RP, "Group end is expected.");
			}
			// Если лямбда выражение
			else if (Match(TokenType.T_LT))
			{
				// A '<' in value position is read as a lambda alias such as "<x>".
				root.Add(ParseAlias());
			}
			// Если шаблон
			else if (Match(TokenType.T_START_TEMPLATE))
			{
				root.Add(ParseTemplate());
			}
			// Если унарный минус
			else if (Match(TokenType.T_SUB))
			{
				// The '-' is consumed. If no number, name or group follows, the node is left empty
				// and no error is raised.
				Next();

				// For "-2^2" the '-' is consumed here and Negative wraps only the 2, so Exp then
				// applies '^' to the negated value.
				if (MatchAny(new[] { TokenType.T_INT, TokenType.T_NUM, TokenType.T_NAME, TokenType.T_LP }))
				{
					root.Add(Negative());
				}
			}
			else
			{
				Error("Math value is expected");
			}

			return root;
		}


		private RuleNode Negative()
		{
			RuleNode root = new RuleNode(RuleType.R_NEGATIVE);
			root.Add(MathValue());

			return root;
		}


		private RuleNode ParseCondition()
		{
			RuleNode root = new RuleNode(RuleType.R_CONDITION);
			root.Add(Logic());

			return root;
		}

		public RuleNode Expr()
		{
			RuleNode root = new RuleNode(RuleType.R_EXPR);
			// Public entry point that wraps a single Sum in an R_EXPR node.
			root.Add(Sum());
			return root;
		}

		private KTreeNode Identefier()
		{
			return IdentefierTail(ParseLeaf()); // название функции или переменной
		}


		// token [ ( ] | [ . name ] 
		private KIdentefierNode IdentefierTail(KLeaf first)
		{
			// переменная идентификатор c поддержкой доступа к полям и вызова функций
			KIdentefierNode identefierNode = new KIdentefierNode(first);
			// Children start with the first leaf and grow by one node per '.' step or call. For
			// "a.b(1)" they go [a], then [a, member b], and then the member node is popped to
			// become the call's name, giving [a, call(member b, args)].
			while (MatchAny(new[] { TokenType.MEMBER_ACCESS, TokenType.T_LP }))
			{
				// Ветка, если  идет доступ к полю объекта
				if (Match(TokenType.MEMBER_ACCESS))
				{
					Next();
					identefierNode.Add(ParseMemberAccess());
				}
				// Ветка, если  идет вызов функции
				else if (Match(TokenType.T_LP))
				{
					Next();

					// Тк выше мы берем идентификатор,а не его имя, то отрезаем его
					KTreeNode name = identefierNode.children.Last();
					identefierNode.children.RemoveAt(identefierNode.children.Count - 1);

					// Создаем функцию и передаем имя и аргументы в виде листа
					KFunctionCall functionCall = new KFunctionCall(name, ParseFunctionArguments());

					identefierNode.Add(functionCall);

					AssertMsg(TokenType.T_RP, "End of function call expected");
				}

			}
			return identefierNode;
		}

		/// <summary>
		/// Parses the member access.
		/// </summary>
		/// <returns>
		/// The operator.
		/// </returns>
		private RuleNode ParseMemberAccess()
		{
			RuleNode rule;

			// Reached after a '.' was consumed; a following '?' must itself be followed by another
			// '.', so a safe access arrives as the tokens '.', '?', '.'.
			if (Match(TokenType.QUESTION))
			{
				Next();
				rule = new RuleNode(RuleType.R_SAFE_MEMBER_ACCESS);
				AssertMsg(TokenType.MEMBER_ACCESS, "Propery access operator '.' is expected");
			}
			// Identerf.Function1()?.Property.Function2()?.Property
			// identerf.Property1?.Property2
			else
			{
				rule = new RuleNode(RuleType.R_MEMBER_ACCESS);
			}
			
			if (Match(TokenType.T_START_TEMPLATE))
			{
				rule.Add(ParseTemplate());
			}
			else if (Match(TokenType.T_NAME))
			{
				rule.Add(ParseLeaf());
			}
			else if (Match(TokenType.T_INT))
			{
				// An integer after '.' becomes a KIndex leaf, as in a.0.
				rule.Add(new KIndex(Head));
				Next();
			}
			else
			{
				Error("Access member name expected");
			}
			
			return rule;
		}


		private RuleNode ParseFunctionArguments()
		{
			RuleNode rule = new RuleNode(RuleType.R_FUNC_ARGS);

			KTreeNode argument = ParseFunctionArgument();
			// Reference check against the sentinel, so "f()" yields no children; after a comma an
			// empty slot adds EMPTY itself, so "f(a,)" has two children.
			if (argument != EMPTY)
			{
				rule.Add(argument);

				while (Match(TokenType.COMMA))
				{
					Next();
					rule.Add(ParseFunctionArgument());
				}
			}
			return rule;
		}

		// arg1
		// "12231"
		// arg1()
		private KTreeNode ParseFunctionArgument()
		{
			// Arguments are limited to identifiers and their chains, literals, templates and
			// lambdas; a name followed by anything else, such as the operator in "a+1", reaches
			// the error.
			if (Match(TokenType.T_NAME))
			{
				KLeaf name = ParseLeaf();

				// Если это лямбда выражение
				if (Match(TokenType.LAMBDA))
				{
					// StartRule consumes the '=>' token; for "x => x > 1" the node holds the
					// parameter list [x] and a condition built from x > 1.
					RuleNode lamdba = StartRule(RuleType.R_LAMBDA);
					lamdba.Add(СreateLambdaParams(name));
					lamdba.Add(ParseCondition());

					return lamdba;
				}

				// Если это имя
				if (MatchAny(new[] { TokenType.MEMBER_ACCESS, TokenType.T_RP, TokenType.COMMA, TokenType.T_LP }))
				{
					return IdentefierTail(name);
				}
			}
			else
			{
				// Если строка или # или текст шаблона
				if (MatchAny(new[] { TokenType.T_TEXT, TokenType.T_INT, TokenType.T_NUM, TokenType.T_BOOL }))
				{
					return ParseLeaf();
				}
				else if (Match(TokenType.T_START_TEMPLATE))
				{
					return ParseTemplate();
				}
				// Если пустой аргумент
				if (MatchAny(new[] { TokenType.COMMA, TokenType.T_RP }))
				{
					return EMPTY;
				}
			}	

			Error("Function arguments expected");
			return null;
		}


		private RuleNode СreateLambdaParams(KLeaf alias)
		{
			RuleNode rule = new RuleNode(RuleType.R_LAMBDA_AGUMENTS);
			rule.Add(alias);

			return rule;
		}
	}
}
