/*
 * Row type that inherits SayfalamaSonuc's ToplamKayitSayisi, GenelToplam, Veri and deger fields
 * and adds plain columns, with no logic of its own.
 */
using System;

namespace BaroApp.Entities
{
    public class BaroHakkindaDetayInfo : SayfalamaSonuc
    {
        public int SABIT_BILGI_ID { get; set; }
        public int BARO_ID { get; set; }
        public int SABIT_BILGI_TURU_ID { get; set; }
        public string SABIT_BILGI_ICERIK { get; set; }
        public string SABIT_BILGI_TUR_ADI { get; set; }
        public string SABIT_BILGI_TUR_YAN_IKON { get; set; }
        public int KULLLANICI_ID { get; set; }
        public string AD_SOYAD { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
    }
}
