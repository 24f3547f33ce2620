/*
 * Transliterates Serbian text between Cyrillic and Latin script, one character at a time. Each
 * public method builds its own static Hashtable of code points on its first call and reuses it
 * afterwards. Letters with a one-to-one match come straight from the table. The digraphs are
 * handled in switch statements: Љ, Њ and Џ are written out as two Latin letters, and in the other
 * direction lj, nj and dž are merged by looking one character ahead. Characters with no mapping,
 * such as digits and punctuation, are copied unchanged, and a null input returns null.
 */
using System;
using System.Linq;
using System.Text;

namespace SerbianAlphabetsConverter
{
    /// <summary>
    /// All members are static; the only state is the two lookup tables, shared by every caller once
    /// built.
    /// </summary>
    public class SerbianAlphabetsConverter
    {
        /// <summary>
        /// Maps a Latin code point, stored as a boxed Int32, to its Cyrillic code point; stays null
        /// until LatinToCyrilic first calls SetLatinLetters.
        /// </summary>
        static System.Collections.Hashtable cLatinLetters = null;
        /// <summary>
        /// Maps a Cyrillic code point to its Latin one; stays null until CyrilicToLatin first calls
        /// SetCyrilicLetters.
        /// </summary>
        static System.Collections.Hashtable cCyrilicLetters = null;

        /// <summary>
        /// Makes one pass over the text into a StringBuilder. The result can be longer than the
        /// input because each of Љ, Њ and Џ becomes two letters, e.g. "Његош" (5 chars) gives
        /// "Njegoš" (6).
        /// </summary>
        public static string CyrilicToLatin(string text)
        {
            // An empty string skips the loop and returns an empty string.
            if (text == null) return null;

            if (cCyrilicLetters == null)
                SetCyrilicLetters();

            StringBuilder sb = new StringBuilder();
            char[] textChars = text.ToCharArray();
            Int32 _chr;
            char currentChar, latinLetter, specialLatinLetter;

            for (int i = 0; i < textChars.Length; i++)
            {
                currentChar = textChars[i];
                // The character is widened to Int32 because the table keys are boxed ints, and a
                // boxed char key would not equal them, so every lookup would miss.
                _chr = currentChar;

                try
                {
                    // Љ, Њ and Џ and their lowercase forms have no entry in the table; their
                    // output is produced by the switch below, not taken from this value.
                    latinLetter = Convert.ToChar(cCyrilicLetters[_chr]);
                }
                catch (Exception)
                {
                    // If the conversion throws, the character is copied as is and the switch is
                    // skipped.
                    sb.Append(currentChar);
                    continue;
                }
                switch (_chr)
                {
                    case 1033: //Љ
                        latinLetter = 'L';
                        // The second letter follows the case of the next character, so "Љиљана"
                        // gives "Ljiljana", while "ЉУТ" or a final "Љ" gives "LJ".
                        specialLatinLetter = (i + 1 < textChars.Length && Char.IsLower(textChars[i + 1])) ? 'j' : 'J';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    case 1113: //љ
                        latinLetter = 'l';
                        specialLatinLetter = 'j';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    case 1034: //Њ
                        latinLetter = 'N';
                        // Same case rule as for Љ: "Његош" gives "Njegoš", "ЊЕГОШ" gives "NJEGOŠ".
                        specialLatinLetter = (i + 1 < textChars.Length && Char.IsLower(textChars[i + 1])) ? 'j' : 'J';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    case 1114: //њ
                        latinLetter = 'n';
                        specialLatinLetter = 'j';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    case 1039: //Џ
                        latinLetter = 'D';
                        // Same case rule: "Џеп" gives "Džep", "ЏЕП" gives "DŽEP".
                        specialLatinLetter = (i + 1 < textChars.Length && Char.IsLower(textChars[i + 1])) ? 'ž' : 'Ž';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    case 1119: //џ
                        latinLetter = 'd';
                        specialLatinLetter = 'ž';
                        sb.Append(latinLetter);
                        sb.Append(specialLatinLetter);
                        break;
                    default:
                        // The key is checked again here, so a character without a table entry,
                        // including Latin letters already in the input, is copied unchanged and
                        // mixed text keeps its Latin parts.
                        if (!cCyrilicLetters.ContainsKey(_chr))
                            sb.Append(currentChar);
                        else
                            sb.Append(latinLetter);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Makes one pass with a one-character look-ahead. When a pair merges, the loop index is
        /// advanced once more so that the second letter is not converted again. The result can be
        /// shorter than the input, e.g. "Njegoš" (6 chars) gives "Његош" (5).
        /// </summary>
        public static string LatinToCyrilic(string text)
        {
            if (text == null) return null;

            if (cLatinLetters == null)
                SetLatinLetters();

            char[] textChars = text.ToCharArray();
            StringBuilder sb = new StringBuilder();

            Int32 _chr, nextIndex;
            char currentChar, cyrilicLetter;

            for (int i = 0; i < textChars.Length; i++)
            {
                currentChar = textChars[i];
                // Widened to Int32 for the same reason as in CyrilicToLatin: the table keys are
                // boxed ints.
                _chr = currentChar;

                try
                {
                    cyrilicLetter = Convert.ToChar(cLatinLetters[_chr]);
                }
                catch (Exception)
                {
                    sb.Append(currentChar);
                    continue;
                }
                switch (_chr)
                {
                    // D merges with either Ž or ž, so "Džep" and "DŽEP" both start with Џ;
                    // otherwise it stays Д.
                    case 68: //D
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && (textChars[nextIndex] == 381 || textChars[nextIndex] == 382)) //Ž, ž
                        {
                            cyrilicLetter = 'Џ';
                            // Skipping the Ž keeps it from also being written out as Ж.
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    // Lowercase d merges only with lowercase ž, so "dž" gives "џ" but "dŽ" gives
                    // "дЖ".
                    case 100: //d
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && textChars[nextIndex] == 382) //ž
                        {
                            cyrilicLetter = 'џ';
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    // Upper-case N takes a following J or j: "Nj" and "NJ" both give "Њ".
                    case 78: //N
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && (textChars[nextIndex] == 'J' || textChars[nextIndex] == 'j'))
                        {
                            cyrilicLetter = 'Њ';
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    // Lowercase n merges only with a lowercase j: "nj" gives "њ", while "nJ" gives
                    // "нЈ".
                    case 110: //n
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && textChars[nextIndex] == 'j')
                        {
                            cyrilicLetter = 'њ';
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    // Same rule as for N, giving Љ.
                    case 76: //L
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && (textChars[nextIndex] == 'J' || textChars[nextIndex] == 'j'))
                        {
                            cyrilicLetter = 'Љ';
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    // Same rule as for n, giving љ.
                    case 108: //l
                        nextIndex = i + 1;
                        if (nextIndex < textChars.Length && textChars[nextIndex] == 'j')
                        {
                            cyrilicLetter = 'љ';
                            i++;
                        }
                        sb.Append(cyrilicLetter);
                        break;
                    default:
                        // Letters with no table entry, such as Q, W, X and Y, are copied
                        // unchanged, as are digits, punctuation and any Cyrillic already in the
                        // input.
                        if (!cLatinLetters.ContainsKey(_chr))
                            sb.Append(currentChar);
                        else
                            sb.Append(cyrilicLetter);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills the table with one entry for each of 27 upper- and lowercase letter pairs, keys
        /// and values both as code points. Each value is read back with Convert.ToChar, so it must
        /// be a valid char code.
        /// </summary>
        private static void SetCyrilicLetters()
        {
            cCyrilicLetters = new System.Collections.Hashtable();

            cCyrilicLetters[1040] = 65; // A
            cCyrilicLetters[1072] = 97; // a
            cCyrilicLetters[1041] = 66; // B
            cCyrilicLetters[1073] = 98; // b
            cCyrilicLetters[1042] = 86; // V
            cCyrilicLetters[1074] = 118; // v
            cCyrilicLetters[1043] = 71; // G
            cCyrilicLetters[1075] = 103; // g
            cCyrilicLetters[1044] = 68; // D
            cCyrilicLetters[1076] = 100; // d
            // Đ and Ć below are single Latin letters with diacritics, so they need no special case
            // in the switch.
            cCyrilicLetters[1026] = 272; // Đ
            cCyrilicLetters[1106] = 273; // đ
            cCyrilicLetters[1045] = 69; // E
            cCyrilicLetters[1077] = 101; // e
            cCyrilicLetters[1046] = 381; //Ž
            cCyrilicLetters[1078] = 382; //ž
            cCyrilicLetters[1047] = 90; // Z
            cCyrilicLetters[1079] = 122; // z
            cCyrilicLetters[1048] = 73; // I
            cCyrilicLetters[1080] = 105; // i
            cCyrilicLetters[1032] = 74; // J
            cCyrilicLetters[1112] = 106; // j
            cCyrilicLetters[1050] = 75; // K
            cCyrilicLetters[1082] = 107; // k
            cCyrilicLetters[1051] = 76; // L
            cCyrilicLetters[1083] = 108; // l
            cCyrilicLetters[1052] = 77; // M
            cCyrilicLetters[1084] = 109; // m
            cCyrilicLetters[1053] = 78; // N
            cCyrilicLetters[1085] = 110; // n
            cCyrilicLetters[1054] = 79; // O
            cCyrilicLetters[1086] = 111; // o
            cCyrilicLetters[1055] = 80; // P
            cCyrilicLetters[1087] = 112; // p
            cCyrilicLetters[1056] = 82; // R
            cCyrilicLetters[1088] = 114; // r
            cCyrilicLetters[1057] = 83; // S
            cCyrilicLetters[1089] = 115; // s
            cCyrilicLetters[1058] = 84; // T
            cCyrilicLetters[1090] = 116; // t
            cCyrilicLetters[1035] = 262; //Ć
            cCyrilicLetters[1115] = 263; //ć
            cCyrilicLetters[1059] = 85; // U
            cCyrilicLetters[1091] = 117; // u
            cCyrilicLetters[1060] = 70; // F
            cCyrilicLetters[1092] = 102; // f
            cCyrilicLetters[1061] = 72; // H
            cCyrilicLetters[1093] = 104; // h
            cCyrilicLetters[1062] = 67; // C
            cCyrilicLetters[1094] = 99; // c
            cCyrilicLetters[1063] = 268; //Č
            cCyrilicLetters[1095] = 269; //č
            cCyrilicLetters[1064] = 352; //Š
            cCyrilicLetters[1096] = 353; //š
        }

        /// <summary>
        /// Holds the same 27 letter pairs as SetCyrilicLetters, with keys and values swapped.
        /// </summary>
        private static void SetLatinLetters()
        {
            cLatinLetters = new System.Collections.Hashtable();

            cLatinLetters[65] = 1040; // A
            cLatinLetters[97] = 1072; // a
            cLatinLetters[66] = 1041; // B
            cLatinLetters[98] = 1073; // b
            cLatinLetters[67] = 1062; // C
            cLatinLetters[99] = 1094; // c
            cLatinLetters[268] = 1063; //Č
            cLatinLetters[269] = 1095; //č
            cLatinLetters[262] = 1035; //Ć
            cLatinLetters[263] = 1115; //ć
            // D, N and L map only to their single-letter forms here; LatinToCyrilic swaps in Џ, Њ
            // or Љ when the next character matches.
            cLatinLetters[68] = 1044; // D
            cLatinLetters[100] = 1076; // d
            cLatinLetters[272] = 1026; //Đ
            cLatinLetters[273] = 1106; //đ
            cLatinLetters[69] = 1045; // E
            cLatinLetters[101] = 1077; // e
            cLatinLetters[70] = 1060; // F
            cLatinLetters[102] = 1092; // f
            cLatinLetters[71] = 1043; // G
            cLatinLetters[103] = 1075; // g
            cLatinLetters[72] = 1061; // H
            cLatinLetters[104] = 1093; // h
            cLatinLetters[73] = 1048; // I
            cLatinLetters[105] = 1080; // i
            cLatinLetters[74] = 1032; // J
            cLatinLetters[106] = 1112; // j
            cLatinLetters[75] = 1050; // K
            cLatinLetters[107] = 1082; // k
            cLatinLetters[76] = 1051; // L
            cLatinLetters[108] = 1083; // l
            cLatinLetters[77] = 1052; // M
            cLatinLetters[109] = 1084; // m
            cLatinLetters[78] = 1053; // N
            cLatinLetters[110] = 1085; // n
            cLatinLetters[79] = 1054; // O
            cLatinLetters[111] = 1086; // o
            cLatinLetters[80] = 1055; // P
            cLatinLetters[112] = 1087; // p
            cLatinLetters[82] = 1056; // R
            cLatinLetters[114] = 1088; // r
            cLatinLetters[83] = 1057; // S
            cLatinLetters[115] = 1089; // s
            cLatinLetters[352] = 1064; //Š
            cLatinLetters[353] = 1096; //š
            cLatinLetters[84] = 1058; // T
            cLatinLetters[116] = 1090; // t
            cLatinLetters[85] = 1059; // U
            cLatinLetters[117] = 1091; // u
            cLatinLetters[86] = 1042; // V
            cLatinLetters[118] = 1074; // v
            cLatinLetters[90] = 1047; // Z
            cLatinLetters[122] = 1079; // z
            // Ž is also the second half of dž; when it follows a D or d that merged, it is
            // consumed there and never looked up here.
            cLatinLetters[381] = 1046; //Ž
            cLatinLetters[382] = 1078; //ž
        }
    }
}
