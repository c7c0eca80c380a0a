/*
 * Converts device data text between hex, binary, decimal and ASCII forms, and maps short
 * bit-strings to mode enums and numbers. HexToBinary yields bit-strings of the kind that
 * BinaryToInt, BinaryToHours and the Get_* mappers take as input. The instance methods keep no
 * state, and the static StringToByteArray and ByteArrayToString convert between hex text and raw
 * bytes.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace Library_Wifi_Xamarin.Controllers
{
    public class FormulaController
    {
        /// <summary>
        /// Returns the text of the first case-insensitive match, or null when there is none; the
        /// arguments run pattern first, while Regex.Match takes input first.
        /// </summary>
        public string FastRegex(string pattern, string input)
        {
            var match = Regex.Match(input, pattern, RegexOptions.IgnoreCase);
            if (match.Success)
                return match.Value;
            return null;
        }

        /// <summary>
        /// Maps a slot index of 0 to 47 to a clock time, each step adding 30 minutes: 19 gives 9
        /// hours plus one half hour, so "09:30". Negative or larger indices give "ERROR"; the
        /// initial "XX:XX" is always replaced.
        /// </summary>
        public string HalfHourToDisplableTime(int HalfHour)
        {
            string Output = "XX:XX";
            switch (HalfHour)
            {
                case 0:
                    Output = "00:00";
                    break;
                case 1:
                    Output = "00:30";
                    break;
                case 2:
                    Output = "01:00";
                    break;
                case 3:
                    Output = "01:30";
                    break;
                case 4:
                    Output = "02:00";
                    break;
                case 5:
                    Output = "02:30";
                    break;
                case 6:
                    Output = "03:00";
                    break;
                case 7:
                    Output = "03:30";
                    break;
                case 8:
                    Output = "04:00";
                    break;
                case 9:
                    Output = "04:30";
                    break;
                case 10:
                    Output = "05:00";
                    break;
                case 11:
                    Output = "05:30";
                    break;
                case 12:
                    Output = "06:00";
                    break;
                case 13:
                    Output = "06:30";
                    break;
                case 14:
                    Output = "07:00";
                    break;
                case 15:
                    Output = "07:30";
                    break;
                case 16:
                    Output = "08:00";
                    break;
                case 17:
                    Output = "08:30";
                    break;
                case 18:
                    Output = "09:00";
                    break;
                case 19:
                    Output = "09:30";
                    break;
                case 20:
                    Output = "10:00";
                    break;
                case 21:
                    Output = "10:30";
                    break;
                case 22:
                    Output = "11:00";
                    break;
                case 23:
                    Output = "11:30";
                    break;
                case 24:
                    Output = "12:00";
                    break;
                case 25:
                    Output = "12:30";
                    break;
                case 26:
                    Output = "13:00";
                    break;
                case 27:
                    Output = "13:30";
                    break;
                case 28:
                    Output = "14:00";
                    break;
                case 29:
                    Output = "14:30";
                    break;
                case 30:
                    Output = "15:00";
                    break;
                case 31:
                    Output = "15:30";
                    break;
                case 32:
                    Output = "16:00";
                    break;
                case 33:
                    Output = "16:30";
                    break;
                case 34:
                    Output = "17:00";
                    break;
                case 35:
                    Output = "17:30";
                    break;
                case 36:
                    Output = "18:00";
                    break;
                case 37:
                    Output = "18:30";
                    break;
                case 38:
                    Output = "19:00";
                    break;
                case 39:
                    Output = "19:30";
                    break;
                case 40:
                    Output = "20:00";
                    break;
                case 41:
                    Output = "20:30";
                    break;
                case 42:
                    Output = "21:00";
                    break;
                case 43:
                    Output = "21:30";
                    break;
                case 44:
                    Output = "22:00";
                    break;
                case 45:
                    Output = "22:30";
                    break;
                case 46:
                    Output = "23:00";
                    break;
                case 47:
                    Output = "23:30";
                    break;
                default:
                    Output = "ERROR";
                    break;
            }
            return Output;
        }

        public string HexToBinary(string hexstring)
        {
            // Parses the hex text as a 64-bit integer and writes it in base 2, padded on the left
            // to at least 8 digits: "0A" gives "00001010", "1FF" gives the 9 digits "111111111"
            // without truncation, and "00FF" gives 8 digits, not 16. Invalid hex throws
            // FormatException.
            return Convert.ToString(Convert.ToInt64(hexstring, 16), 2).PadLeft(8, '0');
        }

        public string HexToAscii(string hexString)
        {
            return TrueHexToAscii(hexString);
        }

        public static string StaticHexToAscii(string hexString)
        {
            return TrueHexToAscii(hexString);
        }

        /// <summary>
        /// Removes all whitespace, then reads two hex digits per character: "48 69" gives "Hi". The
        /// loop stops at Length - 2, so a trailing odd digit is skipped and "486" gives "H". Null
        /// yields an empty string, and a non-hex pair makes int.Parse throw FormatException.
        /// </summary>
        private static string TrueHexToAscii(string hexString)
        {
            if (hexString == null)
                return "";

            hexString = Regex.Replace(hexString, @"\s+", "");
            StringBuilder ascii = new StringBuilder();
            for (int i = 0; i <= hexString.Length - 2; i += 2)
            {
                ascii.Append(Convert.ToString(Convert.ToChar(int.Parse(hexString.Substring(i, 2),
                    NumberStyles.HexNumber))));
            }


            return ascii.ToString();
        }

        /// <summary>
        /// Parses hex digits without a 0x prefix into a 32-bit int, so "FF" gives 255. Eight digits
        /// with the top bit set wrap to a negative value, so "FFFFFFFF" gives -1.
        /// </summary>
        public int HexToDec(string hexValue)
        {
            return int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Parses with the current culture, truncates any fraction and writes upper-case hex: "255"
        /// gives "FF", and "10.7" gives "A" under a culture that uses a dot. Negative numbers come
        /// out in two's complement ("-1" gives "FFFFFFFF"). Unparsable text gives an empty string,
        /// and values outside the int range throw OverflowException.
        /// </summary>
        public string DecToHexa(string decValue)
        {
            Decimal decimalValue;
            if (Decimal.TryParse(decValue, out decimalValue))
            {
                return Decimal.ToInt32(decimalValue).ToString("X");
            }
            else
                return "";
        }

        /// <summary>
        /// A token that is not an integer makes int.Parse throw, and a code above 65535 makes
        /// Convert.ToChar throw OverflowException.
        /// </summary>
        public string DecToAscii(string decString)
        {
            if (decString == null)
                return "";

            // Reads whitespace-separated decimal character codes, for example "65 66" gives "AB".
            return string.Concat(decString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(d => Convert.ToChar(int.Parse(d, CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Convert le binaire en int
        /// </summary>
        /// <param name="binarystring"></param>
        /// <returns></returns>
        public double BinaryToInt(string binarystring)
        {
            // Parses base 2 into a 32-bit int and widens it to double, so "101" gives 5.0; a digit
            // other than 0 or 1 throws FormatException.
            return Convert.ToInt32(binarystring, 2);
        }

        /// <summary>
        /// Convert une chaine de caractère binaire en Heure decimal (xx.y = x heures y demi heure) 
        /// </summary>
        /// <param name="binarystring"> Chaine de caractère à convertir</param>
        /// <returns></returns>
        public double BinaryToHours(string binarystring)
        {
            //Si aucun caractère on retourne 0
            if (binarystring == "")
                return 0;

            //Si valeur à FF alors retourne une erreur
            if (binarystring == "11111111")
                return -1;

            // Only the exact eight-character "11111111" is the error marker; "1111111" parses to
            // 127 and "011111111" to 255.
            return BinaryToInt(binarystring);
        }

        /// <summary>
        /// Convertir des demis heures binaire en heures décimal (1 demi heure = 0.5 hour)
        /// </summary>
        /// <param name="binarystring"></param>
        /// <returns></returns>
        public double BinaryToHalfHours(string binarystring)
        {
            // Divides as a double, so a count of half hours becomes hours: "00000101" gives 5,
            // then 2.5. The markers are halved too, so "11111111" gives -0.5 rather than -1.
            return BinaryToHours(binarystring) / 2;
        }

        /// <summary>
        /// Vérifie si un mot/chaine de caractère est buildé seulement avec des nombres ou des lettres et des espaces et des virgules
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        public bool isLetterOrDigit(string strToCheck)
        {
            // The * accepts an empty string, \s admits tabs and line breaks as well as spaces, and
            // only unaccented ASCII letters pass. A null argument makes IsMatch throw
            // ArgumentNullException.
            Regex rg = new Regex(@"^[a-zA-Z0-9\s,]*$");

            return rg.IsMatch(strToCheck);
        }

        public string replaceStringToLetterOrDigit(string strToReplace)
        {
            // Keeps ASCII letters, digits, spaces and hyphens; the trailing hyphen in the class is
            // literal. The set differs from isLetterOrDigit, since commas and tabs are removed
            // here: "Pool #1, A-b" becomes "Pool 1 A-b".
            Regex rg = new Regex(@"[^a-zA-Z0-9 -]");
            return rg.Replace(strToReplace, "");
        }

        public string replaceStringToHexa(string strToReplace)
        {
            // Keeps only hex digits, so "0x1F zz" becomes "01F": the x of a prefix is dropped but
            // its 0 stays.
            Regex rg = new Regex(@"[^a-fA-F0-9]");
            return rg.Replace(strToReplace, "");
        }

        public ModesFct Get_2_Fct_Modes(string data)
        {
            switch (data)
            {
                case "1":
                    return ModesFct.ON;
                default:
                    return ModesFct.OFF;
            }
        }

        /// <summary>
        /// Expects a two-character field; "00" and any input of another length or content give OFF.
        /// </summary>
        public ModesFct Get_4_Fct_Modes(string data)
        {
            switch (data)
            {
                case "01":
                    return ModesFct.ON;
                case "10":
                    return ModesFct.PROG;
                case "11":
                    return ModesFct.AUTO;
                default:
                    return ModesFct.OFF;
            }
        }

        /// <summary>
        /// Three-bit field with five named codes; "000", "110" and "111" all give OFF.
        /// </summary>
        public ModesFct Get_7_Fct_Modes(string data)
        {
            switch (data)
            {
                case "001":
                    return ModesFct.ON;
                case "010":
                    return ModesFct.PROG;
                case "011":
                    return ModesFct.AUTO;
                case "100":
                    return ModesFct.CHOC;
                case "101":
                    return ModesFct.REG;
                default:
                    return ModesFct.OFF;
            }
        }

        /// <summary>
        /// Maps a two-bit field to one of four numbers; "00" and any unmatched input give 60.
        /// </summary>
        public int Get_4_Cel_Modes(string data)
        {
            switch (data)
            {
                case "01":
                    return 100;
                case "10":
                    return 120;
                case "11":
                    return 160;
                default:
                    return 60;
            }
        }

        public ModespH Get_4_pH_Modes(string data)
        {
            switch (data)
            {
                case "01":
                    return ModespH.ON;
                case "10":
                    return ModespH.pH_minus;
                case "11":
                    return ModespH.pH_plus;
                default:
                    return ModespH.OFF;
            }
        }

        public ModesORP Get_4_ORP_Modes(string data)
        {
            switch (data)
            {
                case "01":
                    return ModesORP.MANU;
                case "10":
                    return ModesORP.REG;
                default:
                    return ModesORP.OFF;
            }
        }

        public ModesXlc Get_4_XLC_Modes(string data)
        {
            switch (data)
            {
                case "01":
                    return ModesXlc.ZLC;
                case "10":
                    return ModesXlc.TCELL;
                case "11":
                    return ModesXlc.XCELL;
                default:
                    return ModesXlc.NoCell;
            }
        }

        /// <summary>
        /// "000", "111" and any malformed input all give XC3.
        /// </summary>
        public ModesOem Get_7_OEM_Modes(string data)
        {
            switch (data)
            {
                case "001":
                    return ModesOem.XC3_PH;
                case "010":
                    return ModesOem.XC3_ORP;
                case "011":
                    return ModesOem.XC3_LAB;
                case "100":
                    return ModesOem.FENVEZO;
                case "101":
                    return ModesOem.BELTAVIK;
                case "110":
                    return ModesOem.DALRANIA;
                default:
                    return ModesOem.XC3;
            }
        }

        public bool Get_Bool_From_Bin_0isFalse(string data)
        {
            switch (data)
            {
                case "1":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike the boolean mapper above, input that is neither "0" nor "1", such as an empty
        /// string, gives a third value, Pause.
        /// </summary>
        public Polar Get_Polar_From_Bin_0isPlus(string data)
        {
            switch (data)
            {
                case "0":
                    return Polar.Plus;
                case "1":
                    return Polar.Minus;
                default:
                    return Polar.Pause;
            }
        }

        /// <summary>
        /// Rejects text that contains an upper-case letter from G to Z, logging it and returning
        /// null; the logged number is the letter's index in Values, so G logs 0. Lower-case letters
        /// and symbols are not checked here and reach Convert.ToByte, which throws FormatException
        /// for them. Spaces are removed only after the check, then each pair becomes one byte: "0A
        /// FF" gives {0x0A, 0xFF}. An odd digit count makes the last Substring throw.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            var FILE = "FormulaController";
            var Method = "StringToByteArray";
            string[] Values = {"G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"};
            for (var i = 0; i < Values.Length; i++)
                if (hex.Contains(Values[i]))
                {
                    DebugController.PrintToConsole(FILE, Method, "ERROR",
                        "Error found in string to hex converstion, ", hex);
                    DebugController.PrintToConsole(FILE, Method, "ERROR", "HEX", hex);
                    DebugController.PrintToConsole(FILE, Method, "ERROR",
                        "This caracter doesn't exist in a hex value : ", i);
                    return null;
                }

            DebugController.PrintToConsole(FILE, Method, "INFOS", "hex", hex);
            hex = hex.Replace(" ", "");
            DebugController.PrintToConsole(FILE, Method, "INFOS", "hex", hex);
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// Writes two lower-case hex digits per byte with no separator, so {0x0A, 0xFF} gives
        /// "0aff". StringToByteArray reads that form back, since Convert.ToByte with base 16
        /// accepts lower-case digits.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (var b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
    }
}
