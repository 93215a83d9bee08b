/*
 * Defines plain data holders with no logic: SmsInfo extends SonucInfo with settable properties and
 * an SMS_PAKETLERI list of SmsPaketi, each pairing a phone string with a message text.
 */
using System;
using System.Collections.Generic;
using BaroApp.Entities;

namespace BaroApp.Views
{
    public class SmsInfo : SonucInfo
    {
        public int KULLANICI_SMS_LOG_ID { get; set; }
        public int SMS_TURU_ID { get; set; }
        public int BARO_ID { get; set; }
        /// <summary>
        /// Nullable int? properties may stay null; the plain int ones read as 0 when never set.
        /// </summary>
        public int? KULLANICI_ID { get; set; }
        public string CEP_TELEFON { get; set; }
        public int? DOSYA_ID { get; set; }
        public int? KISI_ID { get; set; }
        public string SMS_METNI { get; set; }
        public int SMS_ADET { get; set; }
        public int? SMS_SONUC_ID { get; set; }
        public bool BASARI_DURUMU { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int ISLEM_YAPAN_KULLANICI_ID { get; set; }
        public int KREDI_SAHIP_TIPI_ID { get; set; }
        public int SMS_DURUM_ID { get; set; }
        public int? KULLANICI_REHBER_GRUP_ID { get; set; }
        public string AD_SOYAD { get; set; }
        public int? BILGILENDIRME_TURU_ID { get; set; }
        public List<SmsPaketi> SMS_PAKETLERI { get; set; }
        /// <summary>
        /// Typed as List&lt;object&gt;, so any element type is accepted; like SMS_PAKETLERI, it
        /// stays null until assigned.
        /// </summary>
        public List<object> KisiListesi { get; set; }
    }
    public class SmsPaketi
    {
        private string telefon;
        private string smsMetni;
        /// <summary>
        /// Stores both arguments unchanged, with no null or empty check.
        /// </summary>
        public SmsPaketi(string telefon, string smsMetni)
        {
            this.telefon = telefon;
            this.smsMetni = smsMetni;
        }

        public string Telefon { get => telefon; set => telefon = value; }
        public string SmsMetni { get => smsMetni; set => smsMetni = value; }
    }
}
