/*
 * Static helpers that build and parse Turkish month-year labels and strip formatting from phone
 * and card numbers. getAyYil yields labels shaped "MONTH YEAR", newest first, and GetAy splits
 * that same shape back into a month number and a year, so the month spellings in both methods must
 * stay identical (SUBAT is spelled without Ş in both). No state is shared; each call reads
 * DateTime.Now afresh.
 */
using RALLAVIO.DevicesManager.Model;
using System;
using System.Collections.Generic;

namespace RALLAVIO.DevicesManager.Manager
{
    public class RallavioMethodlar
    {
        /// <summary>
        /// Returns every month from the current one back to January 2018, newest first; e.g. in
        /// March 2024 it starts "MART 2024", "SUBAT 2024", "OCAK 2024", "ARALIK 2023" and ends
        /// "OCAK 2018".
        /// </summary>
        public static List<string> getAyYil()
        {
            List<string> AY_YIL = new List<string>();
            List<int> YIL_LIST = new List<int>();
            // Years run from the current year down to 2018 inclusive, which fixes the oldest
            // label.
            for (int i = DateTime.Now.Year; i >= 2018; i--)
            {
                YIL_LIST.Add(i);
            }

            foreach (var item in YIL_LIST)
            {
                // Past years pass every test; in the current year a month is added only if it is
                // not later than today's month. Testing December first down to January keeps the
                // list in descending order.
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 12)
                {
                    AY_YIL.Add("ARALIK " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 11)
                {
                    AY_YIL.Add("KASIM " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 10)
                {
                    AY_YIL.Add("EKİM " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 9)
                {
                    AY_YIL.Add("EYLÜL " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 8)
                {
                    AY_YIL.Add("AĞUSTOS " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 7)
                {
                    AY_YIL.Add("TEMMUZ " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 6)
                {
                    AY_YIL.Add("HAZİRAN " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 5)
                {
                    AY_YIL.Add("MAYIS " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 4)
                {
                    AY_YIL.Add("NİSAN " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 3)
                {
                    AY_YIL.Add("MART " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 2)
                {
                    AY_YIL.Add("SUBAT " + item.ToString());
                }
                if (item != DateTime.Now.Year || DateTime.Now.Month >= 1)
                {
                    AY_YIL.Add("OCAK " + item.ToString());
                }
            }

            return AY_YIL;
        }

        /// <summary>
        /// Inverse of getAyYil: the month name becomes 1 to 12 and the year comes back through yil.
        /// </summary>
        public static int GetAy(string text, out int yil)
        {
            // Split() with no arguments breaks on whitespace, so text needs at least two tokens
            // and the second must be numeric, else indexing or Convert.ToInt32 throws.
            yil = Convert.ToInt32(text.Split()[1]);
            string ay = text.Split()[0];
            switch (ay)
            {
                case "OCAK":
                    return 1;
                case "SUBAT":
                    return 2;
                case "MART":
                    return 3;
                case "NİSAN":
                    return 4;
                case "MAYIS":
                    return 5;
                case "HAZİRAN":
                    return 6;
                case "TEMMUZ":
                    return 7;
                case "AĞUSTOS":
                    return 8;
                case "EYLÜL":
                    return 9;
                case "EKİM":
                    return 10;
                case "KASIM":
                    return 11;
                case "ARALIK":
                    return 12;
                // Any unrecognised month name, including a different spelling, quietly maps to
                // January.
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Removes dashes and parentheses, trims, and makes sure a non-empty result starts with 0;
        /// e.g. "(532) 123-45-67" becomes "532 1234567" and then "0532 1234567", because inner
        /// spaces are kept.
        /// </summary>
        public static string TelefonFormatSifirla(string TELEFON_NO)
        {
            if (TELEFON_NO.Contains("-"))
            {
                TELEFON_NO = TELEFON_NO.Replace("-", string.Empty);
            }
            if (TELEFON_NO.Contains("("))
            {
                TELEFON_NO = TELEFON_NO.Replace("(", string.Empty);
            }
            if (TELEFON_NO.Contains(")"))
            {
                TELEFON_NO = TELEFON_NO.Replace(")", string.Empty);
            }
            if (TELEFON_NO.Contains("-"))
            {
                TELEFON_NO = TELEFON_NO.Replace("-", string.Empty);
            }
            string reportPhoneNumber = TELEFON_NO.Trim();
            // An empty or all-space input returns an empty string with no leading 0 added.
            if (reportPhoneNumber.Length > 0)
            {
                if (reportPhoneNumber[0].ToString() != "0")
                {
                    reportPhoneNumber = "0" + reportPhoneNumber;
                }
            }
            return reportPhoneNumber;
        }
        /// <summary>
        /// Deletes every space; e.g. "4543 1234 5678 9012" becomes "4543123456789012", and Trim
        /// then strips only other whitespace, such as tabs, left at the ends.
        /// </summary>
        public static string BankaKartNoFormatSifirla(string BANKA_KART_NO)
        {
            BANKA_KART_NO = BANKA_KART_NO.Replace(" ", string.Empty);
            string KartNo = BANKA_KART_NO.Trim();
            return KartNo;
        }
    }
}
