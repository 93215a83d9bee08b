/*
 * Declares two types: RehberInfo extends SonucInfo with a row that nests a kisi and two lists of
 * further RehberInfo, and kisi holds KULLANICI_REHBER_ID, AD_SOYAD and TELEFON.
 */
using System;
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class RehberInfo : SonucInfo
    {
        public int KULLANICI_REHBER_ID { get; set; }
        public int BARO_ID { get; set; }
        public int KULLANICI_ID { get; set; }
        public string AD_SOYAD { get; set; }
        public string TELEFON { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int? KAYITLI_KULLANICI_ID { get; set; }
        public int KULLANICI_REHBER_GRUP_KISILERI_ID { get; set; }
        public int GRUP_ID { get; set; }
        public kisi kisiler { get; set; }
        /// <summary>
        /// These list fields start as empty lists, so they are non-null on a new instance, while
        /// kisiler starts null.
        /// </summary>
        public List<RehberInfo> KisiListesi = new List<RehberInfo>();
        public List<RehberInfo> KullaniciListesi = new List<RehberInfo>();
    }
    public class kisi
    {
        public int KULLANICI_REHBER_ID { get; set; }
        public string AD_SOYAD { get; set; }
        public string TELEFON { get; set; }
    }
}
