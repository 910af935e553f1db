// Stand-in for the ArabicSupport plug-in (Arabic text fixer for Unity): contextual letter shaping into presentation forms.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
    /// <summary>
    /// Replaces Arabic letters (logical order) with their contextual presentation forms: isolated, final, initial or
    /// medial, and lam followed by an alef form with the lam-alef ligature. Marks (harakat) are transparent: they do
    /// not break joining and stay after their letter. Tatweel and zero-width joiner join on both sides; the zero-width
    /// joiner and non-joiner are dropped once they have done their work.
    /// </summary>
    internal static class ArabicShaping
    {
        private const char Lam = '\u0644';
        private const char Tatweel = '\u0640';
        private const char ZeroWidthNonJoiner = '\u200C';
        private const char ZeroWidthJoiner = '\u200D';
        private const char Hamza = '\u0621';
        private const char HamzaIsolated = '\uFE80';

        private struct Forms
        {
            public char Isolated;
            public char Final;
            public char Initial;
            public char Medial;
            public bool Dual; // joins to the following letter too
        }

        private static readonly Dictionary<char, Forms> letters = BuildLetters();

        // Lam + alef form -> isolated ligature; the final ligature is the next code point.
        private static readonly Dictionary<char, char> lamAlef = new Dictionary<char, char>
        {
            { '\u0622', '\uFEF5' }, // alef with madda above
            { '\u0623', '\uFEF7' }, // alef with hamza above
            { '\u0625', '\uFEF9' }, // alef with hamza below
            { '\u0627', '\uFEFB' }, // alef
        };

        private static Dictionary<char, Forms> BuildLetters()
        {
            var d = new Dictionary<char, Forms>();

            // Letters that join on both sides: first code point of the four forms (isolated, final, initial, medial).
            int[,] dual =
            {
                { 0x0626, 0xFE89 }, // yeh with hamza above
                { 0x0628, 0xFE8F }, // beh
                { 0x062A, 0xFE95 }, // teh
                { 0x062B, 0xFE99 }, // theh
                { 0x062C, 0xFE9D }, // jeem
                { 0x062D, 0xFEA1 }, // hah
                { 0x062E, 0xFEA5 }, // khah
                { 0x0633, 0xFEB1 }, // seen
                { 0x0634, 0xFEB5 }, // sheen
                { 0x0635, 0xFEB9 }, // sad
                { 0x0636, 0xFEBD }, // dad
                { 0x0637, 0xFEC1 }, // tah
                { 0x0638, 0xFEC5 }, // zah
                { 0x0639, 0xFEC9 }, // ain
                { 0x063A, 0xFECD }, // ghain
                { 0x0641, 0xFED1 }, // feh
                { 0x0642, 0xFED5 }, // qaf
                { 0x0643, 0xFED9 }, // kaf
                { 0x0644, 0xFEDD }, // lam
                { 0x0645, 0xFEE1 }, // meem
                { 0x0646, 0xFEE5 }, // noon
                { 0x0647, 0xFEE9 }, // heh
                { 0x064A, 0xFEF1 }, // yeh
                { 0x067E, 0xFB56 }, // peh (Presentation Forms-A)
                { 0x0686, 0xFB7A }, // tcheh
                { 0x06A9, 0xFB8E }, // keheh
                { 0x06AF, 0xFB92 }, // gaf
                { 0x06CC, 0xFBFC }, // farsi yeh
            };
            for (int i = 0; i < dual.GetLength(0); i++)
            {
                int b = dual[i, 1];
                d[(char)dual[i, 0]] = new Forms
                {
                    Isolated = (char)b, Final = (char)(b + 1), Initial = (char)(b + 2), Medial = (char)(b + 3), Dual = true
                };
            }

            // Letters that join only to the preceding letter: isolated and final forms.
            int[,] right =
            {
                { 0x0622, 0xFE81 }, // alef with madda above
                { 0x0623, 0xFE83 }, // alef with hamza above
                { 0x0624, 0xFE85 }, // waw with hamza above
                { 0x0625, 0xFE87 }, // alef with hamza below
                { 0x0627, 0xFE8D }, // alef
                { 0x0629, 0xFE93 }, // teh marbuta
                { 0x062F, 0xFEA9 }, // dal
                { 0x0630, 0xFEAB }, // thal
                { 0x0631, 0xFEAD }, // reh
                { 0x0632, 0xFEAF }, // zain
                { 0x0648, 0xFEED }, // waw
                { 0x0649, 0xFEEF }, // alef maksura (only word-final in Arabic)
                { 0x0698, 0xFB8A }, // jeh (Presentation Forms-A)
            };
            for (int i = 0; i < right.GetLength(0); i++)
            {
                int b = right[i, 1];
                d[(char)right[i, 0]] = new Forms
                {
                    Isolated = (char)b, Final = (char)(b + 1), Initial = (char)b, Medial = (char)(b + 1), Dual = false
                };
            }

            return d;
        }

        /// <summary>True for characters in the Arabic blocks that the shaper and the reordering act on.</summary>
        internal static bool IsArabicBase(char c)
        {
            return (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F') || (c >= '\u08A0' && c <= '\u08FF');
        }

        private static bool IsTransparent(char c)
        {
            UnicodeCategory cat = CharUnicodeInfo.GetUnicodeCategory(c);
            return cat == UnicodeCategory.NonSpacingMark || cat == UnicodeCategory.EnclosingMark;
        }

        private static bool JoinsToFollowing(char c)
        {
            if (c == Tatweel || c == ZeroWidthJoiner)
            {
                return true;
            }
            Forms f;
            return letters.TryGetValue(c, out f) && f.Dual;
        }

        private static bool JoinsToPreceding(char c)
        {
            return c == Tatweel || c == ZeroWidthJoiner || letters.ContainsKey(c);
        }

        private static int PreviousNonTransparent(string s, int i)
        {
            for (int k = i - 1; k >= 0; k--)
            {
                if (!IsTransparent(s[k]))
                {
                    return k;
                }
            }
            return -1;
        }

        private static int NextNonTransparent(string s, int i)
        {
            for (int k = i + 1; k < s.Length; k++)
            {
                if (!IsTransparent(s[k]))
                {
                    return k;
                }
            }
            return -1;
        }

        /// <summary>Shapes one line in logical order; the result is still in logical order.</summary>
        internal static string Shape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == ZeroWidthJoiner || c == ZeroWidthNonJoiner)
                {
                    continue;
                }
                if (c == Hamza)
                {
                    // Hamza joins on neither side: always its isolated form.
                    sb.Append(HamzaIsolated);
                    continue;
                }

                Forms forms;
                if (!letters.TryGetValue(c, out forms))
                {
                    sb.Append(c);
                    continue;
                }

                int p = PreviousNonTransparent(s, i);
                bool joinsBefore = p >= 0 && JoinsToFollowing(s[p]);
                int n = NextNonTransparent(s, i);

                char ligature;
                if (c == Lam && n >= 0 && lamAlef.TryGetValue(s[n], out ligature))
                {
                    // The ligature takes the lam's place; marks written between lam and alef follow it.
                    sb.Append(joinsBefore ? (char)(ligature + 1) : ligature);
                    sb.Append(s, i + 1, n - i - 1);
                    i = n;
                    continue;
                }

                bool joinsAfter = forms.Dual && n >= 0 && JoinsToPreceding(s[n]);
                if (joinsBefore && joinsAfter)
                {
                    sb.Append(forms.Medial);
                }
                else if (joinsBefore)
                {
                    sb.Append(forms.Final);
                }
                else if (joinsAfter)
                {
                    sb.Append(forms.Initial);
                }
                else
                {
                    sb.Append(forms.Isolated);
                }
            }
            return sb.ToString();
        }
    }
}
