/*
 * Posts a password change as JSON with the member's token in an AUTH_TOKEN header and returns the
 * server's IslemSonuc, or a connection message on failure.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    /// <summary>
    /// Password change of the logged-in member; it needs aktifKullanici for the token.
    /// </summary>
    public class SifreManager : BaseManager
    {
        public static async Task<IslemSonuc> SifreYenilemeIslemi(SifreSorguInfo sifreSorguInfo)
        {
            try
            {
                var client = await GetClient();
                // If aktifKullanici is null this line throws, and the caller gets the connection
                // message rather than a login error.
                client.DefaultRequestHeaders.Add("AUTH_TOKEN", aktifKullanici.token);

                var content = new StringContent(JsonConvert.SerializeObject(sifreSorguInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlUhap + "MobilSifreGuncelle", content);
                // The body is read whatever the status code, so an error reply is deserialized as
                // an IslemSonuc too.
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
