/*
 * Declares two types: BildirimRootInfo groups BildirimlerInfo rows into three lists, and
 * BildirimlerInfo is a row that also carries SonucInfo's basariDurumu, mesaj and Veri.
 */
using System;
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class BildirimRootInfo
    {
        /// <summary>
        /// The three lists are public fields with no initializer, so each is null until assigned.
        /// </summary>
        public List<BildirimlerInfo> Duyurular;
        public List<BildirimlerInfo> Hatirlatmalar;
        public List<BildirimlerInfo> Mesajlar;
    }
    public class BildirimlerInfo : SonucInfo
    {
        public int BILDIRIM_ID { get; set; }
        public int BARO_ID { get; set; }
        public string KONU { get; set; }
        public int BILDIRILEN_KULLANICI_ID { get; set; }
        public int BILDIREN_KULLANICI_ID { get; set; }
        public DateTime BILDIRIM_TARIHI { get; set; }
        public int BILDIRIM_DURUM_ID { get; set; }
        public int BILDIRIM_TURU_ID { get; set; }
        public string BILDIRIM_OZETI { get; set; }
        public string BILDIRIM_METNI { get; set; }
        /// <summary>
        /// Nullable dates: null marks an unset value, unlike BILDIRIM_TARIHI, which reads
        /// DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime? OKUNMA_TARIHI { get; set; }
        public DateTime? SILINME_TARIHI { get; set; }
        /// <summary>
        /// Nullable bool with three states: true, false, or null when unset.
        /// </summary>
        public bool? KULLANICI_UYARILSIN { get; set; }
        public string BILDIRILEN_KULLANICI_AD_SOYAD { get; set; }
        public string BILDIREN_KULLANICI_AD_SOYAD { get; set; }
        public string BILDIRIM_DURUM_ADI { get; set; }
        public string BILDIRIM_TURU_ADI { get; set; }
        public int BILDIRIM_TURU_GRUP_ID { get; set; }
    }
}
