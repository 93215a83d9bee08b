/*
 * Extends SonucInfo with two parallel groups of five decimals, TUZEL_* and GERCEK_*; nothing here
 * computes one amount from another, so each holds only what is assigned.
 */
namespace BaroApp.Entities
{
    public class SerbestMeslekMakbuzuInfo : SonucInfo
    {
        public decimal TUZEL_BRUT { get; set; }
        public decimal TUZEL_STOPAJ { get; set; }
        public decimal TUZEL_ALINAN_NET_UCRET { get; set; }
        public decimal TUZEL_BRUT_KDV { get; set; }
        public decimal TUZEL_TOPLAM_ALINAN { get; set; }
        public decimal GERCEK_BRUT { get; set; }
        public decimal GERCEK_STOPAJ { get; set; }
        public decimal GERCEK_ALINAN_NET_UCRET { get; set; }
        public decimal GERCEK_BRUT_KDV { get; set; }
        public decimal GERCEK_TOPLAM_ALINAN { get; set; }
    }
}
