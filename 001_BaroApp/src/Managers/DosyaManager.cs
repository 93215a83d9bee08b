/*
 * Requests MobilDosyaIndir from App.Url for dosyaAramaInfo.KayitID and returns the JSON string the
 * server sends, unwrapped from its quotes. It sends the BaseManager mitariaSifre constant plus a
 * fixed Parametre value. Any failure shows the connection popup and returns an empty string.
 */
using System;
using Xamarin.Essentials;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Views;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    public class DosyaManager : BaseManager
    {
        public static async Task<string> DosyaGetir(DosyaAramaInfo dosyaAramaInfo)
        {
            try
            {
                var client = await GetClient();

                var sifreParam = "baroweb";

                var resultStr = await client.GetAsync(App.Url + "MobilDosyaIndir?SIFRE=" + mitariaSifre + "&Parametre=" + sifreParam + "&KayitID=" + dosyaAramaInfo.KayitID.ToString());
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<string>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return string.Empty;
            }
        }

    }
}
