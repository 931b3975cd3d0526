// Stand-in for Google.Apis.Drive.v2: the part of the Drive v2 search language ("q") that the local folder can answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using File = Google.Apis.Drive.v2.Data.File;

namespace Google.Apis.Drive.v2
{
    /// <summary>
    /// The forms the storage (015) writes. Terms: 'id' in parents; title, mimeType with = or
    /// contains; trashed=false. Joined with and, or and parentheses. String literals take \' and
    /// \\. "title contains" matches a prefix of the title or of one of its words, ignoring case, as
    /// Drive does; "mimeType contains" matches anywhere. Anything else is a 400 "Invalid Value".
    /// </summary>
    internal abstract class DriveQuery
    {
        internal abstract bool Matches(File file);

        /// <summary>The folder every match must be in, when the query says so at its top level.</summary>
        internal virtual string RequiredParent()
        {
            return null;
        }

        internal static DriveQuery Parse(string q)
        {
            if (string.IsNullOrWhiteSpace(q))
                return new All();

            var parser = new Parser(q);
            var query = parser.ParseOr();
            if (!parser.AtEnd)
                throw Invalid(q);
            return query;
        }

        private static GoogleApiException Invalid(string q)
        {
            return LocalDrive.Error(HttpStatusCode.BadRequest, "Invalid Value (q: " + q + ")");
        }

        private class All : DriveQuery
        {
            internal override bool Matches(File file)
            {
                return true;
            }
        }

        private class And : DriveQuery
        {
            internal readonly List<DriveQuery> Parts = new List<DriveQuery>();

            internal override bool Matches(File file)
            {
                return Parts.All(p => p.Matches(file));
            }

            internal override string RequiredParent()
            {
                return Parts.Select(p => p.RequiredParent()).FirstOrDefault(p => p != null);
            }
        }

        private class Or : DriveQuery
        {
            internal readonly List<DriveQuery> Parts = new List<DriveQuery>();

            internal override bool Matches(File file)
            {
                return Parts.Any(p => p.Matches(file));
            }
        }

        private class InParents : DriveQuery
        {
            internal string Id;

            internal override bool Matches(File file)
            {
                return file.Parents != null && file.Parents.Any(p => p.Id == Id);
            }

            internal override string RequiredParent()
            {
                return Id;
            }
        }

        private class Compare : DriveQuery
        {
            internal string Field;
            internal string Operator;
            internal string Value;

            internal override bool Matches(File file)
            {
                // trashed=false: nothing in the local folder is trashed.
                if (Field == "trashed")
                    return true;

                var actual = Field == "title" ? file.Title : file.MimeType;
                var expected = (string)Value;
                if (Operator == "=")
                    return string.Equals(actual, expected, StringComparison.Ordinal);
                if (actual == null)
                    return false;
                if (Field == "mimeType")
                    return actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                return actual.StartsWith(expected, StringComparison.OrdinalIgnoreCase)
                    || Words(actual).Any(w => w.StartsWith(expected, StringComparison.OrdinalIgnoreCase));
            }

            private static IEnumerable<string> Words(string text)
            {
                var word = new StringBuilder();
                foreach (var c in text)
                {
                    if (char.IsLetterOrDigit(c))
                    {
                        word.Append(c);
                    }
                    else if (word.Length > 0)
                    {
                        yield return word.ToString();
                        word.Clear();
                    }
                }
                if (word.Length > 0)
                    yield return word.ToString();
            }
        }

        private class Parser
        {
            private readonly string _q;
            private readonly List<string> _tokens = new List<string>();
            private int _position;

            internal Parser(string q)
            {
                _q = q;
                Tokenize();
            }

            internal bool AtEnd { get { return _position >= _tokens.Count; } }

            internal DriveQuery ParseOr()
            {
                var first = ParseAnd();
                if (!IsKeyword("or"))
                    return first;

                var or = new Or();
                or.Parts.Add(first);
                while (IsKeyword("or"))
                {
                    _position++;
                    or.Parts.Add(ParseAnd());
                }
                return or;
            }

            private DriveQuery ParseAnd()
            {
                var first = ParsePrimary();
                if (!IsKeyword("and"))
                    return first;

                var and = new And();
                and.Parts.Add(first);
                while (IsKeyword("and"))
                {
                    _position++;
                    and.Parts.Add(ParsePrimary());
                }
                return and;
            }

            private DriveQuery ParsePrimary()
            {
                if (Peek() == "(")
                {
                    _position++;
                    var inner = ParseOr();
                    Expect(")");
                    return inner;
                }
                return ParseTerm();
            }

            private DriveQuery ParseTerm()
            {
                var token = Next();
                if (IsString(token))
                {
                    var id = Unquote(token);
                    if (!IsKeyword("in"))
                        throw Invalid(_q);
                    _position++;
                    if (!IsKeyword("parents"))
                        throw Invalid(_q);
                    _position++;
                    return new InParents { Id = id };
                }

                var field = token;
                var op = Next();
                var value = Next();
                if (field == "title" || field == "mimeType")
                {
                    if ((op != "=" && op != "contains") || !IsString(value))
                        throw Invalid(_q);
                    return new Compare { Field = field, Operator = op, Value = Unquote(value) };
                }
                if (field == "trashed" && op == "=" && value == "false")
                    return new Compare { Field = field };
                throw Invalid(_q);
            }

            private bool IsKeyword(string keyword)
            {
                return !AtEnd && string.Equals(_tokens[_position], keyword, StringComparison.OrdinalIgnoreCase);
            }

            private string Peek()
            {
                return AtEnd ? null : _tokens[_position];
            }

            private string Next()
            {
                if (AtEnd)
                    throw Invalid(_q);
                return _tokens[_position++];
            }

            private void Expect(string token)
            {
                if (Next() != token)
                    throw Invalid(_q);
            }

            private static bool IsString(string token)
            {
                return token != null && token.Length >= 2 && token[0] == '\'';
            }

            private static string Unquote(string token)
            {
                var text = new StringBuilder();
                for (var i = 1; i < token.Length - 1; i++)
                {
                    if (token[i] == '\\')
                        i++;
                    text.Append(token[i]);
                }
                return text.ToString();
            }

            private void Tokenize()
            {
                var i = 0;
                while (i < _q.Length)
                {
                    var c = _q[i];
                    if (char.IsWhiteSpace(c))
                    {
                        i++;
                    }
                    else if (c == '\'')
                    {
                        var start = i++;
                        while (i < _q.Length && _q[i] != '\'')
                            i += _q[i] == '\\' ? 2 : 1;
                        if (i >= _q.Length)
                            throw Invalid(_q);
                        i++;
                        _tokens.Add(_q.Substring(start, i - start));
                    }
                    else if (c == '(' || c == ')')
                    {
                        _tokens.Add(c.ToString());
                        i++;
                    }
                    else if (c == '=')
                    {
                        _tokens.Add("=");
                        i++;
                    }
                    else if (char.IsLetter(c))
                    {
                        var start = i;
                        while (i < _q.Length && char.IsLetterOrDigit(_q[i]))
                            i++;
                        _tokens.Add(_q.Substring(start, i - start));
                    }
                    else
                    {
                        throw Invalid(_q);
                    }
                }
            }
        }
    }
}
