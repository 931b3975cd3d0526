// Stand-in for SQL Server: turns the project's T-SQL forms into PostgreSQL at execution time.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn.Data
{
    /// <summary>
    /// A small tokenizer that knows string literals (also E'' and dollar quotes), quoted
    /// identifiers and comments. Translate only rewrites [bracketed] names to double-quoted lower
    /// case; everything else, and SQL that is already PostgreSQL, is left as it is.
    /// IsUnsupportedBatch spots T-SQL batches PostgreSQL can't run (cursors, IF/WHILE blocks,
    /// system procedures and catalog views).
    /// </summary>
    public static class TSqlTranslator
    {
        internal enum TokenKind
        {
            Space,
            Comment,
            Word,
            QuotedName,
            String,
            Bracket,
            Other
        }

        internal struct Token
        {
            public TokenKind Kind;
            public string Text;

            public Token(TokenKind kind, string text)
            {
                Kind = kind;
                Text = text;
            }
        }

        private static readonly HashSet<string> TSqlOnlyFirstWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "IF", "WHILE", "PRINT", "EXEC", "RAISERROR", "GO"
        };

        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql) || sql.IndexOf('[') < 0)
            {
                return sql;
            }
            var result = new StringBuilder(sql.Length);
            foreach (Token token in Tokenize(sql))
            {
                if (token.Kind == TokenKind.Bracket)
                {
                    string name = token.Text.Substring(1, token.Text.Length - 2).Replace("]]", "]");
                    result.Append('"').Append(name.ToLowerInvariant().Replace("\"", "\"\"")).Append('"');
                }
                else
                {
                    result.Append(token.Text);
                }
            }
            return result.ToString();
        }

        public static bool IsUnsupportedBatch(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return false;
            }
            var tokens = new List<Token>();
            foreach (Token token in Tokenize(sql))
            {
                if (token.Kind != TokenKind.Space && token.Kind != TokenKind.Comment)
                {
                    tokens.Add(token);
                }
            }
            if (tokens.Count == 0)
            {
                return false;
            }
            Token first = tokens[0];
            if (first.Kind == TokenKind.Word)
            {
                if (TSqlOnlyFirstWords.Contains(first.Text)
                    || first.Text.StartsWith("sp_", StringComparison.OrdinalIgnoreCase)
                    || first.Text.StartsWith("xp_", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                // PostgreSQL's own DECLARE names a cursor; T-SQL's declares @variables.
                if (first.Text.Equals("DECLARE", StringComparison.OrdinalIgnoreCase)
                    && tokens.Count > 1 && tokens[1].Text.StartsWith("@"))
                {
                    return true;
                }
            }
            for (int i = 0; i < tokens.Count; i++)
            {
                Token token = tokens[i];
                if (token.Kind != TokenKind.Word)
                {
                    continue;
                }
                string next = i + 1 < tokens.Count ? tokens[i + 1].Text : string.Empty;
                if (token.Text.Length > 2 && token.Text.StartsWith("@@") && char.IsLetter(token.Text[2]))
                {
                    return true;
                }
                if (token.Text.Equals("sys", StringComparison.OrdinalIgnoreCase) && next == ".")
                {
                    return true;
                }
                if (token.Text.Equals("OBJECT_ID", StringComparison.OrdinalIgnoreCase) && next == "(")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The first line of the batch that is not blank, trimmed.</summary>
        public static string FirstLine(string sql)
        {
            foreach (string line in (sql ?? string.Empty).Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    return line.Trim();
                }
            }
            return string.Empty;
        }

        internal static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            int n = sql.Length;
            int i = 0;
            while (i < n)
            {
                char c = sql[i];
                char next = i + 1 < n ? sql[i + 1] : '\0';
                int start = i;
                TokenKind kind;
                string tag;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                    kind = TokenKind.Space;
                }
                else if (c == '-' && next == '-')
                {
                    int end = sql.IndexOf('\n', i);
                    i = end < 0 ? n : end;
                    kind = TokenKind.Comment;
                }
                else if (c == '/' && next == '*')
                {
                    i = SkipBlockComment(sql, i);
                    kind = TokenKind.Comment;
                }
                else if (c == '\'')
                {
                    i = SkipQuoted(sql, i, '\'', false);
                    kind = TokenKind.String;
                }
                else if (c == '"')
                {
                    i = SkipQuoted(sql, i, '"', false);
                    kind = TokenKind.QuotedName;
                }
                else if (c == '$' && (tag = DollarTag(sql, i)) != null)
                {
                    int end = sql.IndexOf(tag, i + tag.Length, StringComparison.Ordinal);
                    i = end < 0 ? n : end + tag.Length;
                    kind = TokenKind.String;
                }
                else if (c == '[' && IsNameBracket(tokens) && (i = BracketEnd(sql, start)) > start)
                {
                    kind = TokenKind.Bracket;
                }
                else if (IsWordStart(c))
                {
                    i = start + 1;
                    while (i < n && IsWordPart(sql[i]))
                    {
                        i++;
                    }
                    kind = TokenKind.Word;
                    if (i - start == 1 && (c == 'E' || c == 'e') && i < n && sql[i] == '\'')
                    {
                        i = SkipQuoted(sql, i, '\'', true);
                        kind = TokenKind.String;
                    }
                }
                else
                {
                    i = start + 1;
                    kind = TokenKind.Other;
                }
                tokens.Add(new Token(kind, sql.Substring(start, i - start)));
            }
            return tokens;
        }

        private static bool IsWordStart(char c)
        {
            return char.IsLetter(c) || c == '_' || c == '@' || c == '#';
        }

        private static bool IsWordPart(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
        }

        private static int SkipQuoted(string sql, int i, char quote, bool backslashEscapes)
        {
            int j = i + 1;
            while (j < sql.Length)
            {
                if (backslashEscapes && sql[j] == '\\')
                {
                    j += 2;
                }
                else if (sql[j] == quote)
                {
                    if (j + 1 < sql.Length && sql[j + 1] == quote)
                    {
                        j += 2;
                    }
                    else
                    {
                        return j + 1;
                    }
                }
                else
                {
                    j++;
                }
            }
            return sql.Length;
        }

        private static int SkipBlockComment(string sql, int i)
        {
            int depth = 0;
            int j = i;
            while (j < sql.Length)
            {
                if (sql[j] == '/' && j + 1 < sql.Length && sql[j + 1] == '*')
                {
                    depth++;
                    j += 2;
                }
                else if (sql[j] == '*' && j + 1 < sql.Length && sql[j + 1] == '/')
                {
                    depth--;
                    j += 2;
                    if (depth == 0)
                    {
                        return j;
                    }
                }
                else
                {
                    j++;
                }
            }
            return sql.Length;
        }

        /// <summary>$$ or $tag$ at i, or null ($1 is a positional parameter, not a quote).</summary>
        private static string DollarTag(string sql, int i)
        {
            int j = i + 1;
            if (j < sql.Length && sql[j] == '$')
            {
                return "$$";
            }
            if (j < sql.Length && (char.IsLetter(sql[j]) || sql[j] == '_'))
            {
                while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_'))
                {
                    j++;
                }
                if (j < sql.Length && sql[j] == '$')
                {
                    return sql.Substring(i, j - i + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// A '[' right after a name, ')' or ']' is a PostgreSQL subscript, and so is ARRAY[...];
        /// anywhere else it opens a T-SQL bracketed name.
        /// </summary>
        private static bool IsNameBracket(List<Token> tokens)
        {
            if (tokens.Count == 0)
            {
                return true;
            }
            Token last = tokens[tokens.Count - 1];
            if (last.Kind == TokenKind.Word || last.Kind == TokenKind.QuotedName || last.Kind == TokenKind.Bracket
                || last.Text == ")" || last.Text == "]")
            {
                return false;
            }
            for (int k = tokens.Count - 1; k >= 0; k--)
            {
                if (tokens[k].Kind == TokenKind.Space || tokens[k].Kind == TokenKind.Comment)
                {
                    continue;
                }
                return !tokens[k].Text.Equals("ARRAY", StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        /// <summary>
        /// End (after ']') of a bracketed name starting at i, or i when the text there is no name
        /// (empty, a number or slice, spans lines or is not closed).
        /// </summary>
        private static int BracketEnd(string sql, int i)
        {
            int j = i + 1;
            if (j >= sql.Length || !(char.IsLetter(sql[j]) || sql[j] == '_' || sql[j] == '@' || sql[j] == '#'))
            {
                return i;
            }
            while (j < sql.Length)
            {
                char c = sql[j];
                if (c == ']')
                {
                    if (j + 1 < sql.Length && sql[j + 1] == ']')
                    {
                        j += 2;
                        continue;
                    }
                    return j + 1;
                }
                if (c == '[' || c == '\n' || c == '\r')
                {
                    return i;
                }
                j++;
            }
            return i;
        }
    }
}
