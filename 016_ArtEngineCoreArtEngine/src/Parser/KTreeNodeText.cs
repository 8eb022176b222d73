/*
 * Defines the syntax tree the parser builds. KTreeNode holds an ordered child list that is created
 * on the first Add. RuleNode tags an inner node with a grammar rule, and KLeaf and its subclasses
 * each wrap a single lexer token. KFunctionCall and KIdentefierNode set their children in the
 * constructor. ParserDebugger formats errors and dumps token kinds or the tree depth-first,
 * indenting each level by INDENT_STEP, and writes only when its _debug flag is set.
 */
using System.Collections.Generic;
using  XLog;

namespace ArtEngine.Core.ArtEngine.Parser
{
	public class RuleNode : KTreeNode
	{
		public RuleType ruleId;

		public RuleNode (RuleType ruleId)
		{
			this.ruleId = ruleId;
		}


		public override string GetName ()
		{
			return this.ruleId.ToString ();
		}
	}


	public class KLeaf : KTreeNode
	{
		public Token token;		
		/// <summary>
		/// Both properties read through token on every access, so they reflect whichever token is
		/// currently assigned.
		/// </summary>
		public TokenType Kind { get { return this.token.kind; } }
		public string Value { get { return this.token.value; } }

		public KLeaf (Token token)
		{
			this.token = token;
		}


		public override string ToString ()
		{
			return "{KTreeNode " + Value + "}";
		}


		public override string GetName ()
		{
			return "'" + Value + "'";
		}
	}

	/// <summary>
	/// Marks an integer token used as a member index after '.', as in a.0; it adds no behaviour
	/// beyond KLeaf.
	/// </summary>
	public class KIndex : KLeaf
	{
		public KIndex (Token token)
			: base (token)
		{
		}
	}

	/// <summary>
	/// Operator leaf with a priority field; apart from that field only its display strings differ
	/// from KLeaf.
	/// </summary>
	public class KPriorityOperation : KLeaf
	{
		public int priority;
		public KPriorityOperation (Token token) : base (token) { }

		public override string ToString ( )
		{
			return "{KOperation " + Value + "}";
		}

		public override string GetName ( )
		{
			return "{" + Value + "}";
		}
	}

	/// <summary>
	/// Preprocessed expressions and identificator node
	/// </summary>
	public class KTreeNode
	{
		/// <summary>
		/// Stays null until the first Add, so GetChildren can return null; Len treats null as zero,
		/// while ChildAt and First throw on a null or empty list.
		/// </summary>
		public List<KTreeNode> children;

		public List<KTreeNode> GetChildren()
		{
			return children;
		}

		public KTreeNode ChildAt(int index)
		{
			return children[index];
		} 

		public int Len ()
		{
			return children == null ? 0 : children.Count;
		}

		public KTreeNode First ()
		{
			return this.children [0];
		}

		public void Add (KTreeNode child)
		{
			if (this.children == null)
				this.children = new List<KTreeNode> { child };
			else
				this.children.Add (child);
		}

		public virtual string GetName ()
		{ 
			return "KTreeNode";
		}
	}

	// function call
	public class KFunctionCall : KTreeNode
	{
		public override string GetName()
		{
			return "fun(KFunctionCall)";
		}

		/// <summary>
		/// The call node gets two children: the name node at index 0 and the argument node at index
		/// 1.
		/// </summary>
		public KFunctionCall(KTreeNode name, KTreeNode arguments)
		{
			this.children = new List<KTreeNode> { name, arguments };
		}
	}

	// identefier access
	public class KIdentefierNode : KTreeNode
	{
		public KIdentefierNode (KLeaf child)
		{
			// Identefier always starts with a letter
			this.children = new List<KTreeNode> { child }; 
		}


		public override string GetName()
		{
			return "id(KIdentefierNode)";
		}
	}



	public class ParserDebugger
	{
		public static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ParserDebugger");
		public static string INDENT_STEP = "  ";

		/// <summary>
		/// Just prints the error, in a nice looking format
		/// </summary>
		public static void PrintError(string input, ParserError e)
		{
			string msg = string.Empty;

			// Draws col + 1 dashes and then a caret under the echoed input; for col 2 the marker
			// is "---^".
			for (int i = 0; i <= e.col; i++)
			{
				msg += "-";
			}

			msg += "^";

			if (_debug)
			{
				Log.Debug(input);
				Log.Debug(msg);
				Log.Debug($"Error ({e.row}, {e.col}): {e.message}");
			}
		}


		public static void DumpLexer (List<Token> lexer)
		{
			string dump = string.Empty;

			foreach (var token in lexer)
			{
				dump += " " + token.kind;
			}

			if (_debug)
			{
				Log.Debug (dump);
			}
		}


		public static void DumpAST(KTreeNode ast, string indent = "")
		{
			if (_debug)
			{
				Log.Debug (indent + ast.GetName());
			}
			
			// Recursion stops at leaves, whose child list is null and whose Len is therefore 0.
			if (ast == null || ast.Len() == 0)
			{
				return;
			}

			foreach (var child in ast.GetChildren())
			{
				DumpAST(child, indent + INDENT_STEP);
			}
		}
		
		private static readonly bool _debug = false;
	}

}
