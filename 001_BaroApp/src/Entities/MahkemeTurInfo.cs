/*
 * Pairs an int MAHKEME_TUR_ID with a MAHKEME_TUR_ADI string.
 */
namespace BaroApp.Entities
{
    public class MahkemeTurInfo
    {
        public int MAHKEME_TUR_ID { get; set; }
        public string MAHKEME_TUR_ADI { get; set; }
    }
}
