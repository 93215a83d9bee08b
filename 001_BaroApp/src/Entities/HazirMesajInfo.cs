/*
 * Plain record of an int id, a HAZIR_MESAJ_ICERIK string, KAYIT_TARIHI and KULLANICI_ID.
 */
using System;

namespace BaroApp.Entities
{
    public class HazirMesajInfo
    {
        public int HAZIR_MESAJ_ID { get; set; }
        public string HAZIR_MESAJ_ICERIK { get; set; }
        public DateTime KAYIT_TARIHI { get; set; }
        public int KULLANICI_ID { get; set; }
    }
}
