/*
 * Plain record with raw BELGE bytes beside DOSYA_* columns, plus one row height computed from
 * App.ekranAyarlari.
 */
using System;
using Xamarin.Forms;

namespace BaroApp.Entities
{
    public class BaroMedyaDosyaInfo
    {
        public int DOSYA_ID { get; set; }
        public int BARO_MEDYA_ID { get; set; }
        public int BARO_ID { get; set; }
        public int BARO_MEDYA_DOSYA_ID { get; set; }
        public byte[] BELGE { get; set; }
        /// <summary>
        /// Computed on every read as a tenth of App.ekranAyarlari.EkranBoy, rounded by
        /// Convert.ToInt32 (812 gives 81.2, then 81; exact halves go to the even integer). The
        /// setter discards its value, so assignments and deserialized values have no effect.
        /// </summary>
        public int SATIR_YUKSEKLIGI { get { return Convert.ToInt32((App.ekranAyarlari.EkranBoy) * 0.1); } set { } }
        public string DOSYA_ADI { get; set; }
        public string DOSYA_TIPI { get; set; }
        public string DOSYA_UZANTI { get; set; }
        public int DOSYA_BOYUTU { get; set; }
        public int KULLANICI_ID { get; set; }
        public int? OKUNMA_SAYISI { get; set; }
        public string INDIRME_ICON { get; set; }
    }
}
