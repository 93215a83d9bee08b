using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    /// <summary>
    /// Member login and forgotten password. Failures come back as basariDurumu false with the
    /// server's or the connection message.
    /// </summary>
    public class KullaniciManager : BaseManager
    {
        /// <summary>
        /// A successful login also becomes aktifKullanici, whose token the other managers send as
        /// AUTH_TOKEN.
        /// </summary>
        public static async Task<KullaniciInfo> KullaniciGiris(KullaniciParametreInfo kullaniciParametreInfo)
        {
            try
            {
                var client = await GetClient();

                var content = new StringContent(JsonConvert.SerializeObject(kullaniciParametreInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlUhap + "MobilKullaniciGiris", content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<KullaniciInfo>(veriStr);

                if (returnVal.basariDurumu)
                {
                    aktifKullanici = returnVal;
                }
                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new KullaniciInfo { basariDurumu = false, mesaj = "Sunucuya bağlanılamadı. Lütfen internet bağlantınızı kontrol ediniz." };
            }
        }

        /// <summary>
        /// The server checks the ID number against the mobile number (10 digits, no leading 0)
        /// and sends the member a new password.
        /// </summary>
        public static async Task<IslemSonuc> KullaniciSifremiUnuttum(KullaniciSifremiUnuttumParametreInfo sifremiUnuttumParametreInfo)
        {
            try
            {
                var client = await GetClient();

                var content = new StringContent(JsonConvert.SerializeObject(sifremiUnuttumParametreInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlUhap + "MobilSifremiUnuttum", content);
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
