/*
 * Plain record with no base class, so unlike the SonucInfo types it has no basariDurumu or mesaj.
 */
using System;

namespace BaroApp.Entities
{
    public class KomisyonInfo
    {
        public int KOMISYON_ID { get; set; }
        public int BARO_ID { get; set; }
        public string KOMISYON_ADI { get; set; }
        public string TANITIM { get; set; }
        public int KULLANICI_ID { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public string AD_SOYAD { get; set; }
    }
}
