/*
 * Loads one page of legislation items and wraps them in an ObservableCollection for binding; any
 * failure is reported through HataYonetimiManager and gives an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaroApp.Managers
{
    /// <summary>
    /// Legislation items with their files.
    /// </summary>
    public class MevzuatManager : BaseManager
    {
        public static async Task<ObservableCollection<MevzuatInfo>> MevzuatGetir(MevzuatAramaInfo mevzuatAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                // GetAsync, unlike GetStringAsync, does not throw on an error status, so an error
                // body is still read and only fails when it lacks the Veri envelope.
                var resultStr = await client.GetAsync(UrlUhap + "MobilMevzuat?SIFRE=" + mitariaSifre + "&PAGENO=" + mevzuatAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + mevzuatAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&BARO_ID=" + baroId.ToString());
                var icerikStr = await resultStr.Content.ReadAsStringAsync();
                // The items are in the "Veri" field of the response envelope.
                var veriStr = JObject.Parse(icerikStr)["Veri"].ToString();
                List<MevzuatInfo> returnVal = JsonConvert.DeserializeObject<List<MevzuatInfo>>(veriStr);

                // If deserialization gives null, the collection constructor throws, and the catch
                // turns that into an empty collection.
                return new ObservableCollection<MevzuatInfo>(returnVal);
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new ObservableCollection<MevzuatInfo>();
            }
        }
    }
}
