/*
 * Extends SayfalamaSonuc with one flat row that mixes its own columns with DOSYA_* columns, and
 * also holds a MevzuatDosyalari list of DosyaInfo, which itself derives from SayfalamaSonuc.
 */
using System;
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class MevzuatInfo : SayfalamaSonuc
    {
        /// <summary>
        /// KullaniciId and KULLANICI_ID below are separate properties; nothing here keeps them
        /// equal.
        /// </summary>
        public int KullaniciId { get; set; }
        public string MevzuatYanIkon { get; set; }
        public string DosyaUrl { get; set; }
        public int MEVZUAT_ID { get; set; }
        public int BARO_ID { get; set; }
        public int MEVZUAT_TURU_ID { get; set; }
        public string BASLIK { get; set; }
        public string ACIKLAMA { get; set; }
        public string MEVZUAT_TURU_ADI { get; set; }
        public string DOSYA_ADI { get; set; }
        public string UZANTI { get; set; }
        public int DOSYA_BOYUTU { get; set; }
        public string DOSYA_TIPI { get; set; }
        public byte[] BELGE { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int KULLANICI_ID { get; set; }
        public int DOSYA_ID { get; set; }
        public DateTime DOSYA_KAYIT_TARIHI { get; set; }
        public int DOSYA_KULLANICI_ID { get; set; }
        public string DOSYA_ACIKLAMA { get; set; }
        public string OCR_METIN { get; set; }
        public string AD_SOYAD { get; set; }
        /// <summary>
        /// No initializer, so this list is null until assigned; each DosyaInfo in it carries its
        /// own BELGE bytes.
        /// </summary>
        public List<DosyaInfo> MevzuatDosyalari { get; set; }
    }
}
