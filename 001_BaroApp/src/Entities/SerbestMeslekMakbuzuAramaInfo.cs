/*
 * A decimal UCRET and two ints, HESAP_ARAC_TIPI and HesaplamaTipi.
 */
namespace BaroApp.Entities
{
    public class SerbestMeslekMakbuzuAramaInfo
    {
        public decimal UCRET { get; set; }
        public int HESAP_ARAC_TIPI { get; set; }
        public int HesaplamaTipi { get; set; }
    }
}
