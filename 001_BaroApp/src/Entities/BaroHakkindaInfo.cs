/*
 * Adds SABIT_BILGI_TUR_ID and SABIT_BILGI_TUR_ADI to the basariDurumu, mesaj and Veri members
 * inherited from SonucInfo.
 */
namespace BaroApp.Entities
{
    public class BaroHakkindaInfo : SonucInfo
    {
        public int SABIT_BILGI_TUR_ID { get; set; }
        public string SABIT_BILGI_TUR_ADI { get; set; }
    }
}
