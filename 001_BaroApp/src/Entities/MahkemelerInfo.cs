/*
 * Extends SayfalamaSonuc; MAHKEME_ID is nullable, while MAHKEME_TUR_ID and BARO_ID read 0 when
 * unset.
 */
using System;

namespace BaroApp.Entities
{
    public class MahkemelerInfo : SayfalamaSonuc
    {
        public int? MAHKEME_ID { get; set; }
        public int MAHKEME_TUR_ID { get; set; }
        public string MAHKEME_ADI { get; set; }
        public string BLOK { get; set; }
        public string KAT { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int BARO_ID { get; set; }
    }
}
