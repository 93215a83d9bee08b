/*
 * Flat record of strings and ints plus two Xamarin.Forms values used for display; nothing in the
 * class fills RESIMIMGS from RESIM or sets GRID1_BOY, so both keep their defaults until assigned.
 */
using Xamarin.Forms;

namespace BaroApp.Entities
{
    public class BaroLevhasiInfo
    {
        public string AVUKAT_SICIL_NO { get; set; }
        public int BARO_ID { get; set; }
        public string TC_KIMLIK_NO { get; set; }
        public string AD_SOYAD { get; set; }
        public string ADRES { get; set; }
        public string IS_TELEFONU { get; set; }
        public string FAKS { get; set; }
        public string CEP_TELEFONU { get; set; }
        public string E_POSTA { get; set; }
        public string KEP { get; set; }
        public string WEB_SITESI { get; set; }
        public string BAROSU { get; set; }
        public string IL_ADI { get; set; }
        public int? IL_ID { get; set; }
        public int? ILCE_ID { get; set; }
        public string ILCE_ADI { get; set; }
        public string AD { get; set; }
        public string SOYAD { get; set; }
        public int TIP { get; set; }
        public string TBB_SICIL_NO { get; set; }
        public string RESIM { get; set; }
        /// <summary>
        /// ImageSource is a reference type, so RESIMIMGS is null until something assigns it.
        /// </summary>
        public ImageSource RESIMIMGS { get; set; }
        public bool MOBIL_GORUNURLUK { get; set; }
        /// <summary>
        /// GridLength is a struct; left unassigned it holds its default, an absolute length of 0.
        /// </summary>
        public GridLength GRID1_BOY { get; set; }
    }
}
