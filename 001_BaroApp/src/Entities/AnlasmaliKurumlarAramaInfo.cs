namespace BaroApp.Entities
{
    /// <summary>
    /// Contracted institution search with paging and its region filters.
    /// </summary>
    public class AnlasmaliKurumlarAramaInfo
    {
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
        public bool MERKEZ { get; set; }
        public string iller { get; set; }
        public string ilceler { get; set; }
        public bool SORGUUSTALARI { get; set; }
        public bool MOBILDEN_GELEN_SORGU { get; set; }
        public bool KULLANICI_GIRIS_YAPTI_MI { get; set; }
    }
}
