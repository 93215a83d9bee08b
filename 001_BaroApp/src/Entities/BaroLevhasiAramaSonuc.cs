/*
 * Stands on its own rather than deriving from SonucInfo; sonucList starts null, and
 * toplamKayitSayisi is nullable, so an absent total differs from 0.
 */
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class BaroLevhasiAramaSonuc
    {
        public List<BaroLevhasiInfo> sonucList { get; set; }
        public bool basariDurumu { get; set; }
        public string mesaj { get; set; }
        public int bulunanSonucSayisi { get; set; }
        public int? toplamKayitSayisi { get; set; }
    }
}
