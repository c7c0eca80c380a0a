/*
 * Turns raw values that arrive as hex, decimal or binary strings into text, numbers and enum
 * modes. The text helpers convert between hex, binary, decimal and ASCII strings, and the regex
 * helpers match, check or strip characters. BinaryToHalfHours calls BinaryToHours, which calls
 * BinaryToInt, so each one adds a rule on top of the last. The Get_* mappers match a bit pattern
 * exactly and send null or any unlisted pattern to a fixed default. The class holds no state, so
 * its methods can be called in any order.
 */
using Library_BLE_Xamarin.Pages;
using Library_BLE_Xamarin.Components;
using System.Text.RegularExpressions;
using Rg.Plugins.Popup.Services;
using System;
using System.Text;
using System.Linq;
using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.Cells;
using Library_BLE_Xamarin.DependencyServices;
using XLabs.Platform.Device;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions;

using System.Net.Http;
using Xamarin.Forms;

using MvvmCross.Platform;
using Newtonsoft.Json;
using Acr.UserDialogs;
using Library_BLE_Xamarin.Models;

namespace Library_BLE_Xamarin.Controllers
{
	public class FormulaController {

		/// <summary>
		/// Matching ignores case and returns only the first match, or null when there is none.
		/// </summary>
		public string FastRegex(string pattern, string input) {
			Match match = Regex.Match(input, pattern, RegexOptions.IgnoreCase);
			if (match.Success)
				return match.Value;

			return null;
		}

		public string HexToBinary(string hexstring) {
			// Example: "1F" parses to 31, which is "11111" in base 2 and is padded to "00011111".
			// PadLeft only adds zeros, so "1FF" keeps all nine digits, and text that is not hex
			// throws FormatException.
			return Convert.ToString (Convert.ToInt64(hexstring, 16), 2).PadLeft(8,'0');
		}

		public string HexToAscii(string hexString)
		{
			if (hexString == null)
				return "";

			// Whitespace is removed first, so "41 42" is read as the byte pairs "41" and "42".
			string newHexString = Regex.Replace (hexString, @"\s+", "");

			// This function converts hexadecimal encoded data to ASCII
			StringBuilder sb = new StringBuilder();
			// The loop reads two characters at a time, so with an odd length the last character is
			// dropped: "414" gives "A".
			for(int i = 0; i <= newHexString.Length - 2; i += 2)
				sb.Append(Convert.ToString(Convert.ToChar(int.Parse(newHexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber))));
			return sb.ToString();
		}

		public string DecToHexa(string decValue) {
			Decimal dec_to_decimal;
			// TryParse uses the current culture, and text that is not a number gives "". ToInt32
			// truncates, so "255.9" becomes 255 and then "FF". A negative value gives its 32-bit
			// form: -1 becomes "FFFFFFFF". A value outside the int range throws OverflowException.
			if (Decimal.TryParse (decValue, out dec_to_decimal)) {				
				return Decimal.ToInt32 (dec_to_decimal).ToString ("X");
			}
			return "";
		}

		public string DecToAscii(string decString)
		{
			if (decString == null)
				return "";

			// Reads whitespace-separated decimal character codes, for example "65 66" gives "AB".
			return string.Concat(decString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
				.Select(d => Convert.ToChar(int.Parse(d, System.Globalization.CultureInfo.InvariantCulture))));
		}

		public double BinaryToInt(string binarystring) {
			// The text is parsed as a base-2 int and widened to double. Thirty-two ones give a
			// negative number, and more than 32 digits throw.
			return Convert.ToInt32 (binarystring, 2);
		}

		public double BinaryToHours(string binarystring) {
			// An empty string counts as 0. The all-ones byte is checked before parsing and returns
			// the -1 marker. Any other string gives its value, so "00001100" gives 12.
			if (binarystring == "")
				return 0;

			if (binarystring == "11111111")
				return -1;

			return BinaryToInt (binarystring);
		}

		public double BinaryToHalfHours(string binarystring) {
			// "00000011" gives 1.5, and the "11111111" marker comes back as -0.5, not -1.
			return (BinaryToHours (binarystring) / 2);
		}

		public bool isLetterOrDigit(string strToCheck)
		{
			// The pattern allows ASCII letters, digits, whitespace and commas. Because of "*", an
			// empty string matches, and null throws ArgumentNullException.
			Regex reg = new Regex(@"^[a-zA-Z0-9\s,]*$");
			return reg.IsMatch(strToCheck);
		}

		public string replaceStringToLetterOrDigit(string strToReplace)
		{
			// Removes every character except ASCII letters, digits, space and hyphen.
			Regex reg = new Regex(@"[^a-zA-Z0-9 -]");
			return reg.Replace(strToReplace, "");
		}

		public string replaceStringToHexa(string strToReplace)
		{
			// Keeps only hex digits, so "0x1F" becomes "01F".
			Regex reg = new Regex(@"[^a-fA-F0-9]");
			return reg.Replace(strToReplace, "");
		}

		/// <summary>
		/// Only the exact string "1" gives ON. "0", "", null and anything else give OFF.
		/// </summary>
		public ModesFct Get_2_Fct_Modes (string data) {
			if (data == null)
				return ModesFct.OFF;

			switch (data) {
			case "1":
				return ModesFct.ON;
			default:
				return ModesFct.OFF;
			}
		}

		/// <summary>
		/// Reads a two-bit code. "00" and any other value fall through to OFF.
		/// </summary>
		public ModesFct Get_4_Fct_Modes (string data) {
			if (data == null)
				return ModesFct.OFF;

			switch(data)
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
		/// Reads a three-bit code. "000", "110", "111" and null all give OFF.
		/// </summary>
		public ModesFct Get_7_Fct_Modes (string data) {
			if (data == null)
				return ModesFct.OFF;

			switch(data)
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
		/// Returns a number instead of an enum: "01" gives 100, "10" gives 120, "11" gives 160, and
		/// any other value gives 60.
		/// </summary>
		public int Get_4_Cel_Modes(string data)
		{
			if (data == null)
				return 60;

			switch (data) {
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

		public ModespH Get_4_pH_Modes(string data) {
			if (data == null)
				return ModespH.OFF;

			switch(data)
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

		/// <summary>
		/// "11" is not listed, so it gives OFF, the same as "00".
		/// </summary>
		public ModesORP Get_4_ORP_Modes(string data) {
			if (data == null)
				return ModesORP.OFF;

			switch(data)
			{
			case "01":
				return ModesORP.MANU;
			case "10":
				return ModesORP.REG;
			default:
				return ModesORP.OFF;
			}
		}

		public ModesXlc Get_4_XLC_Modes(string data) {
			if (data == null)
				return ModesXlc.NoCell;

			switch (data) {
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
		/// XC3 is the result for "000", "111", null and any unlisted text.
		/// </summary>
		public ModesOem Get_7_OEM_Modes(string data)
		{
			if (data == null)
				return ModesOem.XC3;

			switch (data) {
			case "001":
				return ModesOem.XC3_PH;
			case "010":
				return ModesOem.XC3_ORP;
			case "011":
				return ModesOem.XC3_LAB;
			case "100":
				return ModesOem.OCEDIS;
			case "101":
				return ModesOem.WATERAIR;
			case "110":
				return ModesOem.DIFFAZUR;
			default:
				return ModesOem.XC3;
			}
		}



		/// <summary>
		/// Only "1" is true. "0", "", null and longer strings are false.
		/// </summary>
		public bool Get_Bool_From_Bin_0isFalse(string data) {
			if (data == null)
				return false;

			switch (data) {
			case "1":
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Has three outcomes: "0" gives Plus, "1" gives Minus, and everything else, null included,
		/// gives Pause.
		/// </summary>
		public Polar Get_Polar_From_Bin_0isPlus(string data) {
			if (data == null)
				return Polar.Pause;

			switch (data) {
			case "0":
				return Polar.Plus;
			case "1":
				return Polar.Minus;
			default:
				return Polar.Pause;
			}
		}

		/// <summary>
		/// Reads the text two characters at a time, so "0AFF" gives the bytes 0x0A and 0xFF. With
		/// an odd length the last Substring throws, and null throws as soon as Length is read.
		/// </summary>
		public static byte[] StringToByteArray(string hex)
		{
			return Enumerable.Range(0, hex.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
				.ToArray();
		}
	}
}
