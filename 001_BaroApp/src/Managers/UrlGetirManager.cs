using System;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    /// <summary>
    /// Asks the address service which API address this application uses.
    /// </summary>
    public class UrlGetirManager : BaseManager
    {
        /// <summary>
        /// On success Data holds the API address ending in "/api/"; on any failure the connection
        /// popup is shown and BasariDurumu is false.
        /// </summary>
        public static async Task<MireRioResult> GetUrlGetir(int uygulamaID)
        {
            try
            {
                HttpClient client = await GetClient();

                var resultStr = await client.GetStringAsync(UrlGetir + "UrlGetir?_baroid=" + baroId + "&uygulamaID=" + uygulamaID.ToString());
                var returnVal = JsonConvert.DeserializeObject<MireRioResult>(resultStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new MireRioResult { BasariDurumu = false };
            }
        }
    }
}
