/*
 * Plain record with raw BELGE bytes; DOSYA_ADI and DosyaAdi are separate properties differing only
 * in case, and nothing here copies one into the other.
 */
namespace BaroApp.Entities
{
    public class MevzuatDosyalariInfo
    {
        public int DOSYA_ID { get; set; }
        public int MEVZUAT_ID { get; set; }
        public int MEVZUAT_DOSYA_ID { get; set; }
        public string DOSYA_ADI { get; set; }
        public string DosyaAdi { get; set; }
        public string ACIKLAMA { get; set; }
        public string UZANTI { get; set; }
        public int DOSYA_BOYUTU { get; set; }
        public string DOSYA_TIPI { get; set; }
        public byte[] BELGE { get; set; }
        public int KULLANICI_ID { get; set; }
        public string INDIRME_ICON { get; set; }
    }
}
