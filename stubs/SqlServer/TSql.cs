// Stand-in for SQL Server's T-SQL: translates the SQL Server dialect the code sends into SQLite's
// ([brackets], dbo. names, N'' strings, GETDATE(), NEWID(), ISNULL, LEN, TOP n, CAST(' ' AS
// uniqueidentifier), statements without a ';' between them, SET NOCOUNT, table variables), keeps
// stored procedures (CREATE/ALTER/DROP PROCEDURE, listed by sys.procedures) and runs a call of one
// (`dbo.Proc @a, @b`, `EXEC dbo.Proc @Name = @a`) as the procedure's body with its arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	/// <summary>
	/// Translate tokenizes a batch and stores it if it creates or alters a procedure. Otherwise it
	/// splits the batch into statements that TranslateStatement and Render turn into SQLite text. A
	/// procedure call looks up the stored text, substitutes the arguments and passes the body back
	/// through Translate, with m_nesting counting the depth. The procedure table is read and
	/// written on the command's own connection and transaction.
	/// </summary>
	sealed class TSql
	{
		const string PROCEDURE_TABLE = "sys_procedures";
		const int MAX_NESTING = 32;

		static readonly HashSet<string> s_statementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "INSERT", "UPDATE", "DELETE", "WITH", "CREATE", "DROP", "ALTER", "PRAGMA", "BEGIN", "COMMIT", "ROLLBACK",
			"END", "SAVEPOINT", "RELEASE", "VACUUM", "ANALYZE", "ATTACH", "DETACH", "REINDEX", "REPLACE", "EXPLAIN", "VALUES",
			"SET", "DECLARE", "EXEC", "EXECUTE", "IF", "WHILE", "PRINT", "RETURN", "TRUNCATE", "MERGE", "USE",
		};

		// After these words a statement word continues the statement (ON DELETE, UNION SELECT, ...).
		static readonly HashSet<string> s_continuingWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ON", "INSTEAD", "OF", "BEFORE", "AFTER", "FOR", "UNION", "ALL", "EXCEPT", "INTERSECT", "OR", "AS", "THEN", "ELSE", "INTO",
		};

		readonly SqliteConnection m_connection;
		readonly SqliteTransaction m_transaction;
		int m_nesting;
		int m_tableVariableCount;

		public TSql(SqliteConnection connection, SqliteTransaction transaction)
		{
			m_connection = connection;
			m_transaction = transaction;
		}

		/// <summary>
		/// The SQLite text of a batch: its statements, translated, separated by ';'.
		/// </summary>
		public string Translate(string batch)
		{
			var tokens = Tokenize(batch);
			var significant = tokens.Where(t => t.IsSignificant).ToList();
			if (IsCreateProcedure(significant))
				return StoreProcedure(batch, significant);

			var tableVariables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			var statements = new List<string>();
			foreach (var statement in Split(tokens))
			{
				var text = TranslateStatement(statement, tableVariables);
				if (text.Trim().Length > 0)
					statements.Add(text.Trim());
			}
			return string.Join(";\n", statements);
		}

		#region Tokens

		enum Kind { Space, Comment, String, QuotedName, Word, Variable, Number, Symbol }

		sealed class Token
		{
			public Token(Kind kind, string text, int position)
			{
				Kind = kind;
				Text = text;
				Position = position;
			}

			public Kind Kind { get; }
			public string Text { get; }
			public int Position { get; }
			public bool IsSignificant { get { return Kind != Kind.Space && Kind != Kind.Comment; } }

			public bool Is(string word)
			{
				return (Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase))
					|| (Kind == Kind.Symbol && Text == word);
			}

			/// <summary>
			/// The name a word or quoted name stands for; the text of a string.
			/// </summary>
			public string Name
			{
				get { return Kind == Kind.QuotedName || Kind == Kind.String ? Text.Substring(1, Text.Length - 2) : Text; }
			}
		}

		static List<Token> Tokenize(string text)
		{
			var tokens = new List<Token>();
			int i = 0;
			while (i < text.Length)
			{
				int start = i;
				char c = text[i];
				Kind kind;
				if (char.IsWhiteSpace(c))
				{
					while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
					kind = Kind.Space;
				}
				else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
				{
					while (i < text.Length && text[i] != '\n') i++;
					kind = Kind.Comment;
				}
				else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
				{
					int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? text.Length : end + 2;
					kind = Kind.Comment;
				}
				else if (c == '\'' || c == '"' || c == '[' || c == '`')
				{
					char close = c == '[' ? ']' : c;
					i++;
					while (i < text.Length)
					{
						if (text[i] == close)
						{
							if (i + 1 < text.Length && text[i + 1] == close) { i += 2; continue; }
							break;
						}
						i++;
					}
					i = Math.Min(i + 1, text.Length);
					kind = c == '\'' ? Kind.String : Kind.QuotedName;
				}
				else if (c == '@')
				{
					i++;
					while (i < text.Length && (IsWordChar(text[i]) || text[i] == '@')) i++;
					kind = Kind.Variable;
				}
				else if (char.IsLetter(c) || c == '_' || c == '#')
				{
					while (i < text.Length && (IsWordChar(text[i]) || text[i] == '#' || text[i] == '$')) i++;
					kind = Kind.Word;
				}
				else if (char.IsDigit(c) || (c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
				{
					while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.')) i++;
					kind = Kind.Number;
				}
				else
				{
					i++;
					kind = Kind.Symbol;
				}
				tokens.Add(new Token(kind, text.Substring(start, i - start), start));
			}
			return tokens;
		}

		static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		static Token NextSignificant(List<Token> tokens, int index)
		{
			for (int i = index + 1; i < tokens.Count; i++)
			{
				if (tokens[i].IsSignificant)
					return tokens[i];
			}
			return null;
		}

		#endregion

		#region Statements

		/// <summary>
		/// Splits a batch into statements: at ';', and before a statement word (UPDATE, SELECT, ...)
		/// that T-SQL lets begin the next statement without one.
		/// </summary>
		static List<List<Token>> Split(List<Token> tokens)
		{
			var statements = new List<List<Token>>();
			var current = new List<Token>();
			int depth = 0;
			Token first = null;
			Token previous = null;
			foreach (var token in tokens)
			{
				if (token.Is("(")) depth++;
				else if (token.Is(")")) depth--;
				else if (token.Is(";") && depth == 0)
				{
					statements.Add(current);
					current = new List<Token>();
					first = previous = null;
					continue;
				}
				else if (depth == 0 && first != null && StartsStatement(token, first, previous))
				{
					statements.Add(current);
					current = new List<Token>();
					first = previous = null;
				}
				current.Add(token);
				if (token.IsSignificant)
				{
					if (first == null)
						first = token;
					previous = token;
				}
			}
			statements.Add(current);
			return statements;
		}

		static bool StartsStatement(Token token, Token first, Token previous)
		{
			if (token.Kind != Kind.Word || first.Is("CREATE") || first.Is("WITH"))
				return false;
			if (previous.Kind == Kind.Word && s_continuingWords.Contains(previous.Text))
				return false;
			switch (token.Text.ToUpperInvariant())
			{
				case "UPDATE":
				case "DELETE":
				case "INSERT":
				case "EXEC":
				case "EXECUTE":
				case "DECLARE":
					return true;
				case "SELECT":
					return !first.Is("INSERT");
				case "SET":
					return !first.Is("UPDATE");
				default:
					return false;
			}
		}

		string TranslateStatement(List<Token> tokens, Dictionary<string, string> tableVariables)
		{
			var significant = tokens.Where(t => t.IsSignificant).ToList();
			if (significant.Count == 0)
				return string.Empty;
			var first = significant[0];

			if (first.Is("SET") && significant.Count > 1 && significant[1].Is("NOCOUNT"))
				return string.Empty;

			if (first.Is("DECLARE"))
			{
				// DECLARE @name TABLE (columns): a temporary table for the batch.
				if (significant.Count < 4 || significant[1].Kind != Kind.Variable || !significant[2].Is("TABLE"))
					throw new NotSupportedException("The SQL Server stand-in supports DECLARE only for table variables.");
				// The table is a SQLite temp table, so it stays until the connection closes,
				// whereas a SQL Server table variable ends with its batch. The DROP in front
				// clears one left by an earlier batch.
				var table = "tv" + (++m_tableVariableCount) + "_" + significant[1].Text.TrimStart('@');
				tableVariables[significant[1].Text] = "temp.\"" + table + "\"";
				var columns = tokens.SkipWhile(t => t != significant[3]).ToList();
				return "DROP TABLE IF EXISTS temp.\"" + table + "\";\nCREATE TEMP TABLE \"" + table + "\" " + Render(columns, tableVariables);
			}

			// Deleting a name that is not stored gives no error here, where SQL Server fails on
			// dropping a procedure that does not exist.
			if (first.Is("DROP") && significant.Count > 2 && (significant[1].Is("PROC") || significant[1].Is("PROCEDURE")))
			{
				EnsureProcedureTable();
				var names = significant.Skip(2).Where(t => t.Kind == Kind.Word || t.Kind == Kind.QuotedName)
					.Where(t => !t.Is("IF") && !t.Is("EXISTS") && !IsSchema(t));
				return string.Join(";\n", names.Select(n => "DELETE FROM " + PROCEDURE_TABLE + " WHERE name = " + Literal(n.Name)));
			}

			if (first.Is("EXEC") || first.Is("EXECUTE"))
				return CallProcedure(significant.Skip(1).ToList());
			if ((first.Kind == Kind.Word && !s_statementWords.Contains(first.Text)) || first.Kind == Kind.QuotedName)
				return CallProcedure(significant);

			return Render(tokens, tableVariables);
		}

		static bool IsSchema(Token token)
		{
			return (token.Kind == Kind.Word || token.Kind == Kind.QuotedName) && string.Equals(token.Name, "dbo", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The SQLite text of the tokens of one statement.
		/// </summary>
		string Render(List<Token> tokens, Dictionary<string, string> tableVariables)
		{
			var sql = new StringBuilder();
			var limits = new Dictionary<int, string>();
			int depth = 0;
			Token previous = null;
			for (int i = 0; i < tokens.Count; i++)
			{
				var token = tokens[i];
				var next = i + 1 < tokens.Count ? tokens[i + 1] : null;
				var nextSignificant = NextSignificant(tokens, i);
				string text = token.Text;
				switch (token.Kind)
				{
					case Kind.Comment:
						text = " ";
						break;
					case Kind.QuotedName:
						if (IsSchema(token) && next != null && next.Is("."))
						{
							i++;
							continue;
						}
						if (token.Text[0] != '"')
							text = "\"" + token.Name.Replace(token.Text[0] == '[' ? "]]" : "``", token.Text[0] == '[' ? "]" : "`").Replace("\"", "\"\"") + "\"";
						break;
					case Kind.Variable:
						string table;
						// @@ROWCOUNT becomes changes(), which counts rows changed by the last
						// INSERT, UPDATE or DELETE. After a SELECT it therefore still gives the
						// earlier count, unlike SQL Server's count of the rows the SELECT
						// returned.
						if (tableVariables.TryGetValue(token.Text, out table))
							text = table;
						else if (string.Equals(token.Text, "@@ROWCOUNT", StringComparison.OrdinalIgnoreCase))
							text = "changes()";
						else if (string.Equals(token.Text, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
							text = "last_insert_rowid()";
						break;
					case Kind.Word:
						if (IsSchema(token) && next != null && next.Is("."))
						{
							i++;
							continue;
						}
						if (token.Is("sys") && next != null && next.Is(".") && i + 2 < tokens.Count && tokens[i + 2].Is("procedures"))
						{
							EnsureProcedureTable();
							text = PROCEDURE_TABLE;
							i += 2;
							break;
						}
						if (token.Is("N") && next != null && next.Kind == Kind.String)
							continue;
						if (nextSignificant != null && nextSignificant.Is("("))
						{
							string function = null;
							switch (token.Text.ToUpperInvariant())
							{
								case "GETDATE":
								case "SYSDATETIME":
									// GETDATE gives text, not a datetime value as in SQL Server.
									// It is local time with trailing fractional zeros and then a
									// bare '.' trimmed, so '12:34:20.500' ends as '12:34:20.5' and
									// '12:34:20.000' as '12:34:20'.
									function = "rtrim(rtrim(strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), '0'), '.')";
									break;
								case "GETUTCDATE":
								case "SYSUTCDATETIME":
									function = "rtrim(rtrim(strftime('%Y-%m-%d %H:%M:%f', 'now'), '0'), '.')";
									break;
								case "NEWID":
									// A new Guid as EF Core stores one: upper-case text.
									function = "(SELECT substr(h, 1, 8) || '-' || substr(h, 9, 4) || '-' || substr(h, 13, 4) || '-' || substr(h, 17, 4) || '-' || substr(h, 21) FROM (SELECT hex(randomblob(16)) AS h))";
									break;
								case "ISNULL":
									text = "IFNULL";
									break;
								// LENGTH counts trailing spaces while SQL Server's LEN does not,
								// so 'ab  ' gives 4 here and 2 there.
								case "LEN":
									text = "LENGTH";
									break;
								case "CAST":
									// CAST('...' AS uniqueidentifier): the Guid as EF Core stores it, upper-case text.
									var cast = tokens.Skip(i + 1).Where(t => t.IsSignificant).Take(5).ToList();
									Guid guid;
									if (cast.Count == 5 && cast[1].Kind == Kind.String && cast[2].Is("AS") && cast[3].Is("uniqueidentifier") && cast[4].Is(")")
										&& Guid.TryParse(cast[1].Name, out guid))
									{
										text = Literal(guid.ToString().ToUpperInvariant());
										i = tokens.IndexOf(cast[4]);
									}
									break;
							}
							if (function != null)
							{
								// The function's empty argument list goes with it.
								int open = tokens.IndexOf(nextSignificant, i);
								var close = NextSignificant(tokens, open);
								if (close != null && close.Is(")"))
								{
									text = function;
									i = tokens.IndexOf(close, open);
								}
							}
						}
						if (token.Is("TOP") && previous != null && (previous.Is("SELECT") || previous.Is("DISTINCT")) && nextSignificant != null)
						{
							// TOP n / TOP (n) becomes LIMIT n at the end of this SELECT.
							int at = tokens.IndexOf(nextSignificant, i);
							string count;
							if (nextSignificant.Is("("))
							{
								int close = at;
								while (close < tokens.Count && !tokens[close].Is(")")) close++;
								count = string.Concat(tokens.Skip(at).Take(close - at + 1).Select(t => t.Text));
								at = close;
							}
							else
								count = nextSignificant.Text;
							limits[depth] = count;
							i = at;
							continue;
						}
						break;
					case Kind.Symbol:
						if (token.Is("("))
							depth++;
						else if (token.Is(")"))
						{
							string limit;
							if (limits.TryGetValue(depth, out limit))
							{
								sql.Append(" LIMIT ").Append(limit);
								limits.Remove(depth);
							}
							depth--;
						}
						break;
				}
				sql.Append(text);
				if (token.IsSignificant)
					previous = token;
			}
			string topLimit;
			if (limits.TryGetValue(0, out topLimit))
				sql.Append(" LIMIT ").Append(topLimit);
			return sql.ToString();
		}

		static string Literal(string text)
		{
			return "'" + text.Replace("'", "''") + "'";
		}

		#endregion

		#region Stored procedures

		static bool IsCreateProcedure(List<Token> significant)
		{
			int i = 0;
			if (significant.Count > 0 && significant[0].Is("CREATE"))
			{
				i = 1;
				if (significant.Count > 2 && significant[1].Is("OR") && significant[2].Is("ALTER"))
					i = 3;
			}
			else if (significant.Count > 0 && significant[0].Is("ALTER"))
				i = 1;
			else
				return false;
			return significant.Count > i && (significant[i].Is("PROC") || significant[i].Is("PROCEDURE"));
		}

		void EnsureProcedureTable()
		{
			using (var command = m_connection.CreateCommand())
			{
				command.Transaction = m_transaction;
				command.CommandText = "CREATE TABLE IF NOT EXISTS " + PROCEDURE_TABLE + " (name TEXT NOT NULL COLLATE NOCASE PRIMARY KEY, definition TEXT NOT NULL)";
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// CREATE PROCEDURE keeps the procedure's text under its name (replacing one of the same
		/// name).
		/// </summary>
		string StoreProcedure(string batch, List<Token> significant)
		{
			EnsureProcedureTable();
			var name = ProcedureName(significant, significant.FindIndex(t => t.Is("PROC") || t.Is("PROCEDURE")) + 1);
			// The body is not checked here, so an error in it shows only when a call translates
			// it, whereas SQL Server rejects a syntax error at CREATE.
			return "INSERT OR REPLACE INTO " + PROCEDURE_TABLE + " (name, definition) VALUES (" + Literal(name) + ", " + Literal(batch.Trim()) + ")";
		}

		/// <summary>
		/// The name at the index, without its schema.
		/// </summary>
		static string ProcedureName(List<Token> significant, int index)
		{
			if (index + 2 < significant.Count && IsSchema(significant[index]) && significant[index + 1].Is("."))
				index += 2;
			return significant[index].Name;
		}

		string FindProcedure(string name)
		{
			try
			{
				using (var command = m_connection.CreateCommand())
				{
					command.Transaction = m_transaction;
					command.CommandText = "SELECT definition FROM " + PROCEDURE_TABLE + " WHERE name = @name";
					command.Parameters.AddWithValue("@name", name);
					return command.ExecuteScalar() as string;
				}
			}
			catch (SqliteException)
			{
				return null;
			}
		}

		/// <summary>
		/// The body of the procedure with its parameters replaced by the call's arguments, as
		/// SQLite text.
		/// </summary>
		string CallProcedure(List<Token> call)
		{
			var name = ProcedureName(call, 0);
			var definition = FindProcedure(name);
			if (definition == null)
				throw new SqliteException("Could not find stored procedure '" + name + "'.", 1);
			if (m_nesting >= MAX_NESTING)
				throw new SqliteException("Maximum stored procedure nesting level exceeded.", 1);

			// The arguments: positional, or @Parameter = value.
			var positional = new List<List<Token>>();
			var named = new Dictionary<string, List<Token>>(StringComparer.OrdinalIgnoreCase);
			int start = call.FindIndex(t => t.Name == name && t.Kind != Kind.String) + 1;
			foreach (var argument in SplitOnCommas(call.Skip(start).ToList()))
			{
				// OUTPUT and OUT are dropped, so an output parameter gets no value back to the
				// caller as it would in SQL Server.
				var value = argument.Where(t => !t.Is("OUTPUT") && !t.Is("OUT")).ToList();
				if (value.Count == 0)
					continue;
				if (value.Count > 2 && value[0].Kind == Kind.Variable && value[1].Is("="))
					named[value[0].Text] = value.Skip(2).ToList();
				else
					positional.Add(value);
			}

			List<Tuple<string, string>> parameters;
			string body;
			ParseProcedure(definition, out parameters, out body);
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < parameters.Count; i++)
			{
				List<Token> value;
				if (!named.TryGetValue(parameters[i].Item1, out value) && i < positional.Count)
					value = positional[i];
				// A parameter with no argument and no default becomes NULL, where SQL Server fails
				// the call. Arguments are pasted into the body as SQL text rather than bound as
				// values.
				values[parameters[i].Item1] = value == null || (value.Count == 1 && value[0].Is("DEFAULT"))
					? parameters[i].Item2 ?? "NULL"
					: Render(value, new Dictionary<string, string>());
			}

			var substituted = new StringBuilder();
			foreach (var token in Tokenize(body))
			{
				string value;
				substituted.Append(token.Kind == Kind.Variable && values.TryGetValue(token.Text, out value) ? value : token.Text);
			}
			m_nesting++;
			try
			{
				return Translate(substituted.ToString());
			}
			finally
			{
				m_nesting--;
			}
		}

		static List<List<Token>> SplitOnCommas(List<Token> tokens)
		{
			var parts = new List<List<Token>>();
			var current = new List<Token>();
			int depth = 0;
			foreach (var token in tokens)
			{
				if (token.Is("(")) depth++;
				else if (token.Is(")")) depth--;
				else if (token.Is(",") && depth == 0)
				{
					parts.Add(current);
					current = new List<Token>();
					continue;
				}
				current.Add(token);
			}
			parts.Add(current);
			return parts;
		}

		/// <summary>
		/// Reads CREATE PROCEDURE name @p type [= default] [OUTPUT], ... AS body: the parameters
		/// with their default texts, and the body without an outer BEGIN ... END.
		/// </summary>
		static void ParseProcedure(string definition, out List<Tuple<string, string>> parameters, out string body)
		{
			var tokens = Tokenize(definition).Where(t => t.IsSignificant).ToList();
			int i = tokens.FindIndex(t => t.Is("PROC") || t.Is("PROCEDURE")) + 1;
			if (i + 2 < tokens.Count && IsSchema(tokens[i]) && tokens[i + 1].Is("."))
				i += 2;
			i++;

			parameters = new List<Tuple<string, string>>();
			int depth = 0;
			string parameter = null;
			List<Token> defaultValue = null;
			for (; i < tokens.Count; i++)
			{
				var token = tokens[i];
				if (depth == 0 && token.Is("AS"))
					break;
				if (token.Is("(")) depth++;
				else if (token.Is(")")) depth--;
				if (token.Kind == Kind.Variable && defaultValue == null)
				{
					if (parameter != null)
						parameters.Add(Tuple.Create(parameter, (string)null));
					parameter = token.Text;
				}
				else if (token.Is("=") && parameter != null)
					defaultValue = new List<Token>();
				else if (defaultValue != null)
				{
					if ((token.Is(",") && depth <= 1) || token.Is("OUTPUT") || token.Is("OUT") || (token.Is(")") && depth < 0))
					{
						parameters.Add(Tuple.Create(parameter, string.Concat(defaultValue.Select(t => t.Text + " ")).Trim()));
						parameter = null;
						defaultValue = null;
					}
					else
						defaultValue.Add(token);
				}
			}
			if (parameter != null)
				parameters.Add(Tuple.Create(parameter, defaultValue == null ? null : string.Concat(defaultValue.Select(t => t.Text + " ")).Trim()));
			if (i >= tokens.Count)
				throw new SqliteException("The stored procedure has no AS.", 1);

			var bodyTokens = tokens.Skip(i + 1).ToList();
			int from = bodyTokens.Count > 0 ? bodyTokens[0].Position : definition.Length;
			int to = definition.Length;
			if (bodyTokens.Count > 1 && bodyTokens[0].Is("BEGIN") && !bodyTokens[1].Is("TRAN") && !bodyTokens[1].Is("TRANSACTION") && bodyTokens[bodyTokens.Count - 1].Is("END"))
			{
				from = bodyTokens[1].Position;
				to = bodyTokens[bodyTokens.Count - 1].Position;
			}
			body = definition.Substring(from, to - from);
		}

		#endregion
	}
}
