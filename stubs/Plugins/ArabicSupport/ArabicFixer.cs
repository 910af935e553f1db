// Stand-in for the ArabicSupport plug-in (Arabic text fixer for Unity): ArabicFixer.Fix, shaping plus right-to-left visual order.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
    /// <summary>
    /// Turns Arabic text in logical order into what a left-to-right text renderer must draw: letters replaced by
    /// their contextual presentation forms, then each line put into visual right-to-left order. Runs of digits and
    /// Latin text keep their own left-to-right order; brackets inside right-to-left text are mirrored.
    /// A string with no character from the Arabic blocks (U+0600-06FF, U+0750-077F, U+08A0-08FF) comes back
    /// unchanged; so does text that is already fixed (presentation forms only).
    /// </summary>
    public static class ArabicFixer
    {
        public static string Fix(string str)
        {
            if (string.IsNullOrEmpty(str) || !ContainsArabic(str))
            {
                return str;
            }

            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                bool cr = line.EndsWith("\r");
                if (cr)
                {
                    line = line.Substring(0, line.Length - 1);
                }
                line = VisualOrder.Reorder(ArabicShaping.Shape(line));
                lines[i] = cr ? line + "\r" : line;
            }
            return string.Join("\n", lines);
        }

        private static bool ContainsArabic(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                if (ArabicShaping.IsArabicBase(s[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Visual order of one line in a right-to-left paragraph, following the Unicode bidirectional algorithm's
    /// weak-type, neutral and reordering rules for a single paragraph at level 1 (no explicit embeddings).
    /// </summary>
    internal static class VisualOrder
    {
        private enum T { L, R, AL, EN, ES, ET, AN, CS, NSM, S, WS, ON }

        private struct Cluster
        {
            public string Text;  // a base character (or surrogate pair) and the marks that follow it
            public T Type;
            public int Level;
        }

        internal static string Reorder(string line)
        {
            List<Cluster> cl = Split(line);
            int n = cl.Count;
            if (n == 0)
            {
                return line;
            }
            var t = new T[n];
            for (int i = 0; i < n; i++)
            {
                t[i] = cl[i].Type;
            }

            // W1: marks take the type of what they follow (a leading mark takes the paragraph's type, R).
            for (int i = 0; i < n; i++)
            {
                if (t[i] == T.NSM)
                {
                    t[i] = i == 0 ? T.R : t[i - 1];
                }
            }
            // W2: European digits after Arabic letters are Arabic numbers.
            T lastStrong = T.R;
            for (int i = 0; i < n; i++)
            {
                if (t[i] == T.L || t[i] == T.R || t[i] == T.AL)
                {
                    lastStrong = t[i];
                }
                else if (t[i] == T.EN && lastStrong == T.AL)
                {
                    t[i] = T.AN;
                }
            }
            // W3
            for (int i = 0; i < n; i++)
            {
                if (t[i] == T.AL)
                {
                    t[i] = T.R;
                }
            }
            // W4: a single separator between two numbers of the same kind joins them.
            for (int i = 1; i < n - 1; i++)
            {
                if (t[i] == T.ES && t[i - 1] == T.EN && t[i + 1] == T.EN)
                {
                    t[i] = T.EN;
                }
                else if (t[i] == T.CS && t[i - 1] == T.EN && t[i + 1] == T.EN)
                {
                    t[i] = T.EN;
                }
                else if (t[i] == T.CS && t[i - 1] == T.AN && t[i + 1] == T.AN)
                {
                    t[i] = T.AN;
                }
            }
            // W5: terminators (%, $, ...) next to European digits belong to the number.
            for (int i = 0; i < n; i++)
            {
                if (t[i] != T.ET)
                {
                    continue;
                }
                int end = i;
                while (end < n && t[end] == T.ET)
                {
                    end++;
                }
                bool touchesNumber = (i > 0 && t[i - 1] == T.EN) || (end < n && t[end] == T.EN);
                if (touchesNumber)
                {
                    for (int k = i; k < end; k++)
                    {
                        t[k] = T.EN;
                    }
                }
                i = end - 1;
            }
            // W6
            for (int i = 0; i < n; i++)
            {
                if (t[i] == T.ES || t[i] == T.ET || t[i] == T.CS)
                {
                    t[i] = T.ON;
                }
            }
            // W7: European digits after Latin text are Latin.
            lastStrong = T.R;
            for (int i = 0; i < n; i++)
            {
                if (t[i] == T.L || t[i] == T.R)
                {
                    lastStrong = t[i];
                }
                else if (t[i] == T.EN && lastStrong == T.L)
                {
                    t[i] = T.L;
                }
            }
            // N1, N2: neutrals between two runs of the same direction take it, others the paragraph's (R).
            for (int i = 0; i < n; i++)
            {
                if (!IsNeutral(t[i]))
                {
                    continue;
                }
                int end = i;
                while (end < n && IsNeutral(t[end]))
                {
                    end++;
                }
                T before = i == 0 ? T.R : StrongForNeutrals(t[i - 1]);
                T after = end == n ? T.R : StrongForNeutrals(t[end]);
                T resolved = before == after ? before : T.R;
                for (int k = i; k < end; k++)
                {
                    t[k] = resolved;
                }
                i = end - 1;
            }

            // I2 at paragraph level 1: left-to-right text and numbers go one level up.
            for (int i = 0; i < n; i++)
            {
                Cluster c = cl[i];
                c.Level = t[i] == T.R ? 1 : 2;
                cl[i] = c;
            }
            // L1: tabs, and whitespace before a tab or at the line end, return to the paragraph level.
            bool resetting = true;
            for (int i = n - 1; i >= 0; i--)
            {
                T orig = cl[i].Type;
                if (orig == T.S)
                {
                    resetting = true;
                }
                if (resetting && (orig == T.S || orig == T.WS))
                {
                    Cluster c = cl[i];
                    c.Level = 1;
                    cl[i] = c;
                }
                else
                {
                    resetting = false;
                }
            }

            // L2: reverse the level-2 runs, then the whole line; so those runs keep their order.
            for (int i = 0; i < n; i++)
            {
                if (cl[i].Level != 2)
                {
                    continue;
                }
                int end = i;
                while (end < n && cl[end].Level == 2)
                {
                    end++;
                }
                cl.Reverse(i, end - i);
                i = end - 1;
            }
            cl.Reverse();

            var sb = new StringBuilder(line.Length);
            foreach (Cluster c in cl)
            {
                // L4: mirrored glyphs in right-to-left text.
                if (c.Level == 1 && c.Text.Length == 1)
                {
                    sb.Append(Mirror(c.Text[0]));
                }
                else
                {
                    sb.Append(c.Text);
                }
            }
            return sb.ToString();
        }

        private static bool IsNeutral(T t)
        {
            return t == T.WS || t == T.ON || t == T.S;
        }

        private static T StrongForNeutrals(T t)
        {
            return t == T.L ? T.L : T.R; // R, EN and AN all count as R here
        }

        private static List<Cluster> Split(string s)
        {
            var list = new List<Cluster>();
            int i = 0;
            while (i < s.Length)
            {
                int start = i;
                T type;
                if (char.IsHighSurrogate(s[i]) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
                {
                    UnicodeCategory cat = CharUnicodeInfo.GetUnicodeCategory(s, i);
                    type = IsLetterCategory(cat) ? T.L : T.ON;
                    i += 2;
                }
                else
                {
                    type = Classify(s[i]);
                    i++;
                }
                if (type != T.NSM)
                {
                    while (i < s.Length && Classify(s[i]) == T.NSM)
                    {
                        i++;
                    }
                }
                list.Add(new Cluster { Text = s.Substring(start, i - start), Type = type });
            }
            return list;
        }

        private static bool IsLetterCategory(UnicodeCategory cat)
        {
            return cat == UnicodeCategory.UppercaseLetter || cat == UnicodeCategory.LowercaseLetter
                || cat == UnicodeCategory.TitlecaseLetter || cat == UnicodeCategory.ModifierLetter
                || cat == UnicodeCategory.OtherLetter || cat == UnicodeCategory.SpacingCombiningMark;
        }

        private static T Classify(char c)
        {
            if (c >= '0' && c <= '9')
            {
                return T.EN;
            }
            if (c >= '\u06F0' && c <= '\u06F9')
            {
                return T.EN; // extended Arabic-Indic (Persian) digits
            }
            if ((c >= '\u0660' && c <= '\u0669') || c == '\u066B' || c == '\u066C')
            {
                return T.AN;
            }
            UnicodeCategory cat = CharUnicodeInfo.GetUnicodeCategory(c);
            if (cat == UnicodeCategory.NonSpacingMark || cat == UnicodeCategory.EnclosingMark)
            {
                return T.NSM;
            }
            switch (c)
            {
                case '+':
                case '-':
                case '\u2212':
                    return T.ES;
                case ',':
                case '.':
                case ':':
                case '/':
                case '\u00A0':
                case '\u060C':
                    return T.CS;
                case '#':
                case '$':
                case '%':
                case '\u00B0':
                case '\u00B1':
                case '\u066A':
                case '\u2030':
                    return T.ET;
                case '\t':
                    return T.S;
            }
            if (cat == UnicodeCategory.CurrencySymbol)
            {
                return T.ET;
            }
            if (char.IsWhiteSpace(c))
            {
                return T.WS;
            }
            if ((c >= '\u0590' && c <= '\u05FF') || (c >= '\uFB1D' && c <= '\uFB4F'))
            {
                return T.R; // Hebrew
            }
            if ((c >= '\u0600' && c <= '\u08FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE'))
            {
                return T.AL; // Arabic letters, signs and presentation forms
            }
            if (IsLetterCategory(cat))
            {
                return T.L;
            }
            return T.ON;
        }

        private static char Mirror(char c)
        {
            switch (c)
            {
                case '(': return ')';
                case ')': return '(';
                case '[': return ']';
                case ']': return '[';
                case '{': return '}';
                case '}': return '{';
                case '<': return '>';
                case '>': return '<';
                case '\u00AB': return '\u00BB';
                case '\u00BB': return '\u00AB';
                case '\u2039': return '\u203A';
                case '\u203A': return '\u2039';
                default: return c;
            }
        }
    }
}
