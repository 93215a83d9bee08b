/*
 * Plain record; HABER_TARIHI is a non-nullable DateTime, so an unset value reads as
 * DateTime.MinValue.
 */
using System;

namespace BaroApp.Entities
{
    public class HaberInfo
    {
        public int HABER_ID { get; set; }
        public string HABER_ADI { get; set; }
        public string HABER_KONU { get; set; }
        public string HABER_DETAY { get; set; }
        public DateTime HABER_TARIHI { get; set; }
        public int HABER_DURUM_ID { get; set; }
    }
}
