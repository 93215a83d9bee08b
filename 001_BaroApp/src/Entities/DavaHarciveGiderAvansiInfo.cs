/*
 * Extends SonucInfo with thirteen decimal amounts; TOPLAM_DAVA_HARCI, TOPLAM_HARC and TOPLAM_GIDER
 * are stored like the rest rather than summed here, so each holds only what is assigned.
 */
namespace BaroApp.Entities
{
    public class DavaHarciveGiderAvansiInfo : SonucInfo
    {
        public decimal DAVA_DEGERI { get; set; }
        public decimal BASVURU_HARCI { get; set; }
        public decimal DOSYA_GIDERI { get; set; }
        public decimal PESIN_HARC { get; set; }
        public decimal KESIF_GIDERI { get; set; }
        public decimal VEKALET_SURET_HARCI { get; set; }
        public decimal TANIK_GIDERI { get; set; }
        public decimal TEBLIGAT_GIDERI { get; set; }
        public decimal DIGER_IS { get; set; }
        public decimal BILIR_KISI_UCRETI { get; set; }
        public decimal TOPLAM_DAVA_HARCI { get; set; }
        public decimal TOPLAM_HARC { get; set; }
        public decimal TOPLAM_GIDER { get; set; }
    }
}
