/*
 * Row type that inherits SayfalamaSonuc's fields and adds columns, color strings, image dimensions
 * and two avatar forms; it has no logic.
 */
using System;
using Xamarin.Forms;

namespace BaroApp.Entities
{
    public class BilgilendirmeInfo : SayfalamaSonuc
    {
        public int BILGILENDIRME_ID { get; set; }
        public int BARO_ID { get; set; }
        public int BILGILENDIRME_TURU_ID { get; set; }
        public string BASLIK { get; set; }
        public string BASLIKOZETI { get; set; }
        public string METIN { get; set; }
        public string METINOZETI { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int KULLANICI_ID { get; set; }
        public int? BILGILENDIRME_RESIM_ID { get; set; }
        public string BILGILENDIRME_TURU_ADI { get; set; }
        public string AY { get; set; }
        public string BARO_ADI { get; set; }
        public string KULLANICI_AD_SOYAD { get; set; }
        /// <summary>
        /// AvatarBase64Img and AvatarBase64 are independent: nothing here decodes the string into
        /// the ImageSource, so each has to be assigned on its own.
        /// </summary>
        public ImageSource AvatarBase64Img { get; set; }
        public string AvatarBase64 { get; set; }
        /// <summary>
        /// Colors are kept as plain strings; no format is checked here.
        /// </summary>
        public string BaslikRengi { get; set; }
        public string BaslikOzetiRengi { get; set; }
        public string MetinRengi { get; set; }
        public string MetinOzetiRengi { get; set; }
        public string KayitTarihiRengi { get; set; }
        public string TarihRengi { get; set; }
        public string KapatRengiRengi { get; set; }
        /// <summary>
        /// Image_En and Image_Boy are doubles that read 0 until set.
        /// </summary>
        public double Image_En { get; set; }
        public double Image_Boy { get; set; }
        public string MOBIL_RESIM_DOSYA_YOLU { get; set; }
        public string MOBIL_METIN { get; set; }
    }
}
