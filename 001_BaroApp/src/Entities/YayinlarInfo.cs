/*
 * Data shapes for publications. YayinlarInfo carries one media record with its file details and
 * attached files, and YayinlarAramaInfo carries the filter and page values for a search.
 */
using System;
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class YayinlarInfo : SayfalamaSonuc
    {
        public int BARO_MEDYA_ID { get; set; }

        public int BARO_ID { get; set; }

        public int BARO_MEDYA_TURU_ID { get; set; }

        public string BASLIK { get; set; }

        public int DOSYA_ID { get; set; }

        public DateTime KAYIT_TARIHI { get; set; }

        public int KULLANICI_ID { get; set; }

        public string DOSYA_ADI { get; set; }

        public string UZANTI { get; set; }

        public int DOSYA_BOYUTU { get; set; }

        public string DOSYA_TIPI { get; set; }

        public byte[] BELGE { get; set; }

        public string BARO_MEDYA_TURU_ADI { get; set; }

        public DateTime DOSYA_KAYIT_TARIHI { get; set; }

        public int DOSYA_KULLANICI_ID { get; set; }

        public string DOSYA_ACIKLAMA { get; set; }

        public string OCR_METIN { get; set; }

        public string AD_SOYAD { get; set; }

        /// <summary>
        /// Files attached to the record, each a DosyaInfo.
        /// </summary>
        public List<DosyaInfo> BaroMedyaDosyalari { get; set; }

        public string YAYINLARYANIKON { get; set; }

        public bool IsVisible { get; set; }
    }

    public class YayinlarAramaInfo
    {
        /// <summary>
        /// Nullable, so the media type can be left unset in a search.
        /// </summary>
        public int? BARO_MEDYA_TURU_ID { get; set; }

        public string BASLIK { get; set; }

        public int BARO_ID { get; set; }

        /// <summary>
        /// SayfaNo and SayfaBasinaKayitSayisi together select one page of results.
        /// </summary>
        public int SayfaNo { get; set; }

        public int SayfaBasinaKayitSayisi { get; set; }
    }
    
}
