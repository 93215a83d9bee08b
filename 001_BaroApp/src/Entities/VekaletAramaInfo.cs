/*
 * A decimal TakipTutari and an int HesaplamaTipi, both 0 unless set.
 */
namespace BaroApp.Entities
{
    public class VekaletAramaInfo
    {
        public decimal TakipTutari { get; set; }
        public int HesaplamaTipi { get; set; }
    }
}
