/*
 * Declares two field-based types: IslemSonuc carries flags, strings, an untyped GeriDonusDeger and
 * a DonenVeri list, and DonenVeri holds six strings.
 */
using System.Collections.Generic;

namespace BaroApp.Entities
{
    public class IslemSonuc
    {
        public bool basariDurumu;
        public string mesaj;
        public string returnKayitNo;
        /// <summary>
        /// No initializer, so this list is null until assigned.
        /// </summary>
        public List<DonenVeri> DonenVeriSeti;
        public object GeriDonusDeger { get; set; }
        public string Kod;
        public bool Hata;
        public string Aciklama;
    }
    public class DonenVeri
    {
        public string Deger;
        public string Aciklama;
        public string Kod1;
        public string Kod2;
        public string Kod3;
        public string Kod4;
    }
}
