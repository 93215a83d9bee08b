/*
 * Fetches the Rehberim list with aktifKullanici's token as the AUTH_TOKEN header, building the
 * query from a RehberAramaInfo through BaseManager.queryOlustur. A null aktifKullanici, a failed
 * request or unparsable JSON all end in the connection popup and an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Views;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    public class BilgilendirmeKisiManager : BaseManager
    {
        public static async Task<IEnumerable<RehberInfo>> KisiListesiGetir(RehberAramaInfo rehberAramaInfo)
        {
            try
            {
                var client = await GetClient();
                client.DefaultRequestHeaders.Add("AUTH_TOKEN", aktifKullanici.token);

                var resultStr = await client.GetAsync(UrlUhap + "Rehberim" + queryOlustur(typeof(RehberAramaInfo), rehberAramaInfo));
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<IEnumerable<RehberInfo>>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<RehberInfo>();
            }
        }
    }
}
