/*
 * Extends SonucInfo with a row of columns; KAYIT_TARIHI reads DateTime.MinValue and OZEL_FAIZ
 * false when unset.
 */
using System;

namespace BaroApp.Entities
{
    public class FaizHesapInfo : SonucInfo
    {
        public int FAIZ_ID { get; set; }
        public string FAIZ_ADI { get; set; }
        public int FAIZ_TURU_ID { get; set; }
        public int KULLANICI_ID { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public bool OZEL_FAIZ { get; set; }
    }
}
