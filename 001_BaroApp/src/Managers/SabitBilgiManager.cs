/*
 * Fetches the bar's fixed-information topics and then one topic's content by its
 * SABIT_BILGI_TUR_ID. The list call takes BARO_ID from the search object, while the detail call
 * uses the shared baroId, so the two can name different bars if the caller passes another ID.
 * Exceptions of any kind are caught, reported through
 * HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster and replaced by an empty list or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaroApp.Managers
{
    /// <summary>
    /// The bar's fixed information: its topics and the content of one topic.
    /// </summary>
    public class SabitBilgiManager : BaseManager
    {
        public static async Task<IEnumerable<BaroHakkindaInfo>> SabitBilgiTurGetir(BaroHakkindaAramaInfo baroHakkindaAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                var resultStr = await client.GetStringAsync(UrlUhap + "MobilSabitBilgiTurleri?SIFRE=" + mitariaSifre + "&PAGENO=" + baroHakkindaAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + baroHakkindaAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&BARO_ID=" + baroHakkindaAramaInfo.BARO_ID.ToString());
                // Topics are read from the Veri field of the envelope; a reply without it throws
                // into the catch.
                var veriStr = JObject.Parse(resultStr)["Veri"].ToString();
                var returnVal = JsonConvert.DeserializeObject<List<BaroHakkindaInfo>>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<BaroHakkindaInfo>();
            }
        }

        /// <summary>
        /// Null when the topic has no content record (the server answers JSON null) or when it
        /// cannot be fetched.
        /// </summary>
        public static async Task<BaroHakkindaDetayInfo> SabitBilgiGetirDetay(int SABIT_BILGI_TUR_ID)
        {
            try
            {
                HttpClient client = await GetClient();

                // The topic ID is a path segment, so ID 4 requests "MobilSabitBilgi/4?SIFRE="
                // followed by the key and BARO_ID.
                var resultStr = await client.GetStringAsync(UrlUhap + "MobilSabitBilgi/" + SABIT_BILGI_TUR_ID.ToString() + "?SIFRE=" + mitariaSifre + "&BARO_ID=" + baroId.ToString());
                // The detail reply has no envelope and maps straight onto BaroHakkindaDetayInfo.
                var returnVal = JsonConvert.DeserializeObject<BaroHakkindaDetayInfo>(resultStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return null;
            }
        }
    }
}
