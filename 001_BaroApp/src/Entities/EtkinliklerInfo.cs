/*
 * Plain record whose two DateTime properties read DateTime.MinValue until set; nothing here
 * relates the two dates, and EtkinlikDurumu is a bare int.
 */
using System;

namespace BaroApp.Entities
{
    public class EtkinliklerInfo
    {
        public int EtkinlikId { get; set; }
        public string EtkinlikAdi { get; set; }
        public string EtkinlikKonu { get; set; }
        public string EtkinlikDetay { get; set; }
        public DateTime EtkinlikBaslangicTarihi { get; set; }
        public DateTime EtkinlikBitisTarihi { get; set; }
        public int EtkinlikDurumu { get; set; }
        public string EtkinlikResmi { get; set; }
    }
}
