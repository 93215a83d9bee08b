/*
 * Calculation inputs: a decimal DAVA_DEGERI, int ids and counts, two bool flags and MAHKEME_ADI,
 * with no range checks, so negative counts or values are kept as given.
 */
namespace BaroApp.Entities
{
    public class DavaHarciveGiderAvansiAramaInfo
    {
        public int HesaplamaTipi { get; set; }
        public decimal DAVA_DEGERI { get; set; }
        public int MAHKEME_ID { get; set; }
        public bool MAKTU_HARC { get; set; }
        public bool KESIF { get; set; }
        public int TANIK_SAYISI { get; set; }
        public int BILIRKISI_SAYISI { get; set; }
        public int TARAF_SAYISI { get; set; }
        public int AVUKAT_SAYISI { get; set; }
        public string MAHKEME_ADI { get; set; }
    }
}
