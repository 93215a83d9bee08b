/*
 * Row type on top of SayfalamaSonuc holding raw BELGE bytes beside DOSYA_ADI, UZANTI, DOSYA_BOYUTU
 * and related columns; BELGE is null and DOSYA_BOYUTU 0 until set, and nothing here checks that
 * they agree.
 */
using System;

namespace BaroApp.Entities
{
    public class DosyaInfo : SayfalamaSonuc
    {
        public string DOSYA_ADI { get; set; }
        public string ACIKLAMA { get; set; }
        public string UZANTI { get; set; }
        public int DOSYA_BOYUTU { get; set; }
        public string DOSYA_TIPI { get; set; }
        public byte[] BELGE { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int KULLANICI_ID { get; set; }
        public int DOSYA_ID { get; set; }
        public string OCR_METIN { get; set; }
        public string DOSYAURL { get; set; }
    }
}
