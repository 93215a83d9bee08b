/*
 * Loads media entries and their files. YayinlarGetir pages YayinlarInfo records from
 * MobilBaroMedya by BARO_MEDYA_TURU_ID and wraps them in an ObservableCollection.
 * BaroMedyaDosyalarGetir lists the files of one BARO_MEDYA_ID from App.Url and sets a download
 * icon on each. Failures show the connection popup and return empty collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Help;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaroApp.Managers
{
    public class BaroMedyaManager : BaseManager
    {
        public static async Task<ObservableCollection<YayinlarInfo>> YayinlarGetir(YayinlarAramaInfo yayinlarAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();
                ObservableCollection<YayinlarInfo> returnValueCollection;

                var resultStr = await client.GetAsync(UrlUhap + "MobilBaroMedya?SIFRE=API_SIFRE_PLACEHOLDER&PAGENO=" + yayinlarAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + yayinlarAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&BARO_ID=" + 42.ToString() + "&BARO_MEDYA_TURU_ID=" + yayinlarAramaInfo.BARO_MEDYA_TURU_ID);
                var icerikStr = await resultStr.Content.ReadAsStringAsync();
                // The payload sits under a top-level "Veri" property. If that property is missing,
                // the indexer returns null and ToString throws, which lands in the catch.
                var veriStr = JObject.Parse(icerikStr)["Veri"].ToString();
                List<YayinlarInfo> returnVal = JsonConvert.DeserializeObject<List<YayinlarInfo>>(veriStr);
                returnValueCollection = new ObservableCollection<YayinlarInfo>(returnVal);
                return returnValueCollection;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                ObservableCollection<YayinlarInfo> returnValueCollection = new ObservableCollection<YayinlarInfo>();
                return returnValueCollection;
            }
        }

        public static async Task<List<BaroMedyaDosyaInfo>> BaroMedyaDosyalarGetir(int BARO_MEDYA_ID)
        {
            try
            {
                HttpClient client = await GetClient();

                string mitariaSifre = "API_SIFRE_PLACEHOLDER";
                   
                // The base address here is App.Url rather than UrlUhap, so the BARO_API_URL
                // override in the BaseManager static constructor does not set it.
                var resultStr = await client.GetAsync(App.Url + "MobilBaroMedyaDosya?SIFRE=" + mitariaSifre + "&BARO_MEDYA_ID=" + BARO_MEDYA_ID.ToString() + "&BARO_ID=" + 42.ToString());
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<List<BaroMedyaDosyaInfo>>(veriStr);

                // INDIRME_ICON is set here on every item, overwriting any value from the JSON. A
                // body of JSON null leaves returnVal null, so the loop throws and the catch
                // returns an empty list.
                foreach (BaroMedyaDosyaInfo item in returnVal)
                {
                    item.INDIRME_ICON = FontAwesome.fadownload;
                }
                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<BaroMedyaDosyaInfo>();
            }
        }
    }
}
