using System;
using System.Linq;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// Writes a phone number, given as digits, with the country code that the phone format
        /// names between the same marks that the options dialog reads: the code's digits or a
        /// leading 0 give way to the code. Gives "" when the number, after the code, starts with
        /// none of the initials (any number passes when there are none).
        /// </summary>
        public static string FormatPhone(string phone, string format, string initials)
        {
            var code = format.GetBetween(Module1.SERT("붭", 1834073477), Module1.SERT("厰", 310989721));
            var codeDigits = code.ExtractNumber();
            var number = phone;
            if (codeDigits.Length > 0)
            {
                number = number.StartsWith(codeDigits) ? number.Substring(codeDigits.Length) : number.TrimStart('0');
            }
            if (initials.IsNullOrEmpty() == false &&
                initials.Split(Module1.SERT("蟲", 1305577417), StringSplitOptions.None).Any(initial => number.StartsWith(initial)) == false)
            {
                return "";
            }
            return code + number;
        }
    }
}
