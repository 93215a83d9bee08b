/*
 * FAIZ_BASLANGIC_TARIHI and FAIZ_BITIS_TARIHI are strings, not DateTime, so their format is not
 * checked here.
 */
namespace BaroApp.Entities
{
    public class FaizHesapAramaInfo
    {
        public string FAIZ_BASLANGIC_TARIHI { get; set; }
        public string FAIZ_BITIS_TARIHI { get; set; }
        public int FAIZ_ID { get; set; }
        public decimal ASIL_ALACAK { get; set; }
        public int HesaplamaTipi { get; set; }
    }
}
