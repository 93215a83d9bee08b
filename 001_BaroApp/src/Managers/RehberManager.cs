using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    /// <summary>
    /// The logged-in member's contact list; it needs aktifKullanici for the token.
    /// </summary>
    public class RehberManager : BaseManager
    {
        /// <summary>
        /// The same call as BilgilendirmeKisiManager.KisiListesiGetir.
        /// </summary>
        public static Task<IEnumerable<RehberInfo>> RehberListesiGetir(RehberAramaInfo rehberAramaInfo)
        {
            return BilgilendirmeKisiManager.KisiListesiGetir(rehberAramaInfo);
        }

        /// <summary>
        /// islemAdi is the endpoint the contact is posted to, e.g. "Rehberim".
        /// </summary>
        public static async Task<IslemSonuc> RehberKisiEkle(RehberInfo rehberInfo, string islemAdi)
        {
            try
            {
                var client = await GetClient();
                client.DefaultRequestHeaders.Add("AUTH_TOKEN", aktifKullanici.token);

                var content = new StringContent(JsonConvert.SerializeObject(rehberInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlUhap + islemAdi, content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<IslemSonuc>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new IslemSonuc { mesaj = "Sunucuya bağlanılamadı. Lütfen internet bağlantınızı kontrol ediniz." };
            }
        }
    }
}
