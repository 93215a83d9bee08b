/*
 * Turns amount text into numbers and display strings. ParaFormatDuzenle keeps only digits and
 * commas and converts the result to a double. ParaFormati reads the last two digits as the
 * fraction and prints two decimals followed by " TL". Both parse using the current culture.
 */
using System;

namespace RALLAVIO.DevicesManager.Manager
{
    public class ParaFormat
    {
        public static double ParaFormatDuzenle(string tutar)
        {
            string formatliTutar = "";
            foreach (var item in tutar)
            {

                if (char.IsNumber(item) || item == ',')
                    formatliTutar += item;
            }

            return Convert.ToDouble(formatliTutar);
        }
        public static string ParaFormati(string tutar)
        {
            tutar = tutar.Replace(",", "");
            tutar = tutar.Replace(" ", "");
            tutar = tutar.Replace("TL", "");
            // Short amounts are padded with zeros, so "" gives 0,00 and "5" gives 0,05.
            tutar = tutar.PadLeft(3, '0');
            decimal deger;
            // The comma goes before the last two digits, so "12345" becomes 123,45. A failed parse
            // leaves zero and takes the else path.
            decimal.TryParse(tutar.Insert(tutar.Length - 2, ","), out deger);
            if (deger != 0)
            {
                tutar = deger.ToString("N2");
                tutar = tutar + " TL";
                return tutar;
            }
            else
            {
                tutar = tutar.Replace("T", "");
                tutar = tutar.Replace("L", "");
                tutar = tutar.Substring(0, tutar.Length - 1);
                decimal.TryParse(tutar.Insert(tutar.Length - 2, ","), out deger);
                tutar = deger.ToString("N2");
                tutar = tutar + " TL";
                return tutar;
            }
        }
    }
}
