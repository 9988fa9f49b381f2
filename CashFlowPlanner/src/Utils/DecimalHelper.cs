/*
 * Converts between doubles and display or edit strings. The parameterless overloads read the
 * decimal-place count from the application settings and map it to a .NET custom format string.
 * Display formats add group separators and fixed decimals, while edit formats omit grouping and
 * allow optional extra digits. Parsing accepts either '.' or ',' as the decimal symbol by swapping
 * in the one the current culture uses. A lazily built, cached dictionary holds each distinct
 * number format found among the specific cultures, keyed by how a sample number looks in it.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;
using CashFlowPlanner.App;

namespace CashFlowPlanner.Utils
{
    /// <summary>
    /// Helper class for simple work with decimal and double-type numbers
    /// </summary>
    public class DecimalHelper
    {
        public static readonly double NumberSample = -1234567.89;
        public static readonly double Epsilon = 0.0001;

        public static string GetNumberDisplayFormat()
        {
            return GetNumberDisplayFormat (CYRIDORApplication.TheInstance.Settings.DecimalPlaces);
        }
		
		///<summary>
		/// Converts number to string based on the current culture
		///</summary>
        public static string Number2DisplayString(double number)
        {
            return number.ToString(GetNumberDisplayFormat (CYRIDORApplication.TheInstance.Settings.DecimalPlaces));
        }

        public static string GetNumberEditFormat()
        {
            return GetNumberEditFormat (CYRIDORApplication.TheInstance.Settings.DecimalPlaces);
        }

        public static string Number2EditString(double number)
        {
            return number.ToString(GetNumberEditFormat ());
        }

        public static double EditString2Number(String numberStr)
        {
            if (numberStr == "")
                return 0;
            // Under a culture with ',' as its decimal symbol, '12.5' becomes '12,5' before
            // conversion, so either symbol can be typed.
            numberStr = numberStr.Replace(WrongDecimalSymbol, CurrentDecimalSymbol);
            return Convert.ToDouble(numberStr);
        }

        [Obsolete]
        public static string GetNumberDisplayFormat(bool showDecimals)
        {
            return showDecimals ? "#,0.00" : "#,0";
        }

        private static string GetNumberDisplayFormat(int decimalPlaces)
        {
            string ret;
            // Values outside 0..3, including negatives, fall to the default and show no decimals.
            // For example, 2 formats 1234.5 as '1,234.50' under en-US.
            switch (decimalPlaces)
            {
                case 3:
                    ret = "#,0.000";
                    break;
                case 2:
                    ret = "#,0.00";
                    break;
                case 1:
                    ret = "#,0.0";
                    break;
                case 0:
                default:
                    ret = "#,0";
                    break;
            }
            return ret;
        }

		[Obsolete]
        public static string Number2DisplayString(double number, bool showDecimals)
        {
            return number.ToString(GetNumberDisplayFormat(showDecimals));
        }

		[Obsolete]
        public static string GetNumberEditFormat(bool showDecimals)
        {
            return showDecimals ? "#0.00" : "#0.###";
        }

        private static string GetNumberEditFormat(int decimalPlaces)
        {
            string ret;
            // Edit formats pad to the chosen places with 0 and allow up to three places with #.
            // With 1 place, 2.5 edits as '2.5' and 2.12 as '2.12'. No group separators are
            // written.
            switch (decimalPlaces)
            {
                case 3:
                    ret = "#0.000";
                    break;
                case 2:
                    ret = "#0.00#";
                    break;
                case 1:
                    ret = "#0.0##";
                    break;
                case 0:
                default:
                    ret = "#0.###";
                    break;
            }

            return ret;
        }


        /// <summary>
        /// Returns decimal symbol based on the current locale
        /// </summary>
        public static string CurrentDecimalSymbol
        {
            get
            {
                return Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
        }
        /// <summary>
        /// Returns decimal symbol not based on the current locale (to transform user input)
        /// </summary>
        public static string WrongDecimalSymbol
        {
            get
            {
                // Any decimal symbol other than '.', whether ',' or something rarer, makes '.' the
                // symbol that gets swapped.
                if (CurrentDecimalSymbol == ".")
                    return ",";
                return ".";
            }
        }

        public static SortedDictionary<String, NumberFormatInfo> GetAllNumberFormats()
        {
            // Represent list of number stylez sorted by sample number, but where the key is the sample number
            if (s_AllNumberFormats == null)
            {
                s_AllNumberFormats = new SortedDictionary<string, NumberFormatInfo>();
                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    NumberFormatInfo nf = ci.NumberFormat;
                    // make the key a stringified number sample instead of display name
                    string key = NumberSample.ToString (DecimalHelper.GetNumberDisplayFormat (2), nf);
                    if (!s_AllNumberFormats.ContainsKey(key))
                    {
                        s_AllNumberFormats.Add(key, nf);
                    }
                }
            }
            return s_AllNumberFormats;
        }

        private static SortedDictionary<String, NumberFormatInfo> s_AllNumberFormats;
    }
}
