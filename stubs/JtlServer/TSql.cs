// Stand-in for JTL-Wawi's SQL Server: rewrites the few T-SQL forms the program uses into SQLite SQL.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace JtlServer
{
    /// <summary>Splits a T-SQL batch into statements and rewrites each for SQLite.</summary>
    public static class TSql
    {
        static readonly Regex rxLiteral = new Regex(@"(?<![\w@#$])[Nn]?'(?:[^']|'')*'");
        static readonly Regex rxDbo = new Regex(@"(?:\[dbo\]|\bdbo)\.", RegexOptions.IgnoreCase);
        static readonly Regex rxGetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex rxTop = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*(@?\w+)\s*\)|(\d+))", RegexOptions.IgnoreCase);

        /// <summary>Returns the batch's statements (split at ';'), rewritten for SQLite.</summary>
        public static List<string> Translate(string batch)
        {
            // String literals are set aside so that nothing inside them is rewritten.
            var literals = new List<string>();
            string code = rxLiteral.Replace(batch, m =>
            {
                literals.Add(m.Value.TrimStart('N', 'n'));
                return "\u0001" + (literals.Count - 1) + "\u0001";
            });
            code = rxGetDate.Replace(rxDbo.Replace(code, ""), "datetime('now','localtime')");
            var result = new List<string>();
            foreach (string part in code.Split(';'))
            {
                string stmt = RewriteTop(part).Trim();
                if (stmt.Length > 0)
                    result.Add(Regex.Replace(stmt, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]));
            }
            return result;
        }

        /// <summary>"SELECT [DISTINCT] TOP n|(@p) ..." becomes "SELECT [DISTINCT] ... LIMIT n" at the end of its (sub)query.</summary>
        static string RewriteTop(string s)
        {
            foreach (Match m in rxTop.Matches(s).Cast<Match>().Reverse())
            {
                string limit = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                int end = m.Index + m.Length, depth = 0;
                for (; end < s.Length; end++)
                {
                    if (s[end] == '(') depth++;
                    else if (s[end] == ')' && depth-- == 0) break;
                }
                s = s.Substring(0, end).TrimEnd() + " LIMIT " + limit + s.Substring(end);
                s = s.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + s.Substring(m.Index + m.Length);
            }
            return s;
        }
    }
}
