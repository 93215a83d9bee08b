/*
 * Query inputs where TUM_BILDIRIMLER and ILK_YUKLEME are ints, not bools, and SON_YUKLEME_TARIHI
 * reads DateTime.MinValue if never set.
 */
using System;

namespace BaroApp.Entities
{
    public class BildirimlerAramaInfo
    {
        public int TUM_BILDIRIMLER { get; set; }
        public int ILK_YUKLEME { get; set; }
        public int BILDIRIM_GRUP_ID { get; set; }
        public DateTime SON_YUKLEME_TARIHI { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
        public int SayfaNo { get; set; }
    }
}
