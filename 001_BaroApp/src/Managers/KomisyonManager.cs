/*
 * Fetches committees over HTTP GET: each method gets a client from GetClient, builds the query
 * from UrlUhap and mitariaSifre and reads the JSON with Newtonsoft. Every exception, whether from
 * the network, a failing status or unexpected JSON, is caught, passed to
 * HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster and turned into an empty list or
 * null, so callers never see it.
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
    /// The bar's committees and their introductions.
    /// </summary>
    public class KomisyonManager : BaseManager
    {
        public static async Task<IEnumerable<KomisyonInfo>> KomisyonGetir(KomisyonlarAramaInfo komisyonlarAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                // BARO_ID comes from the search object, not from baroId; SayfaNo 2,
                // SayfaBasinaKayitSayisi 20 and BARO_ID 5 give "&PAGENO=2&PAGESIZE=20&BARO_ID=5".
                var resultStr = await client.GetStringAsync(UrlUhap + "MobilKomisyonlar?SIFRE=" + mitariaSifre + "&PAGENO=" + komisyonlarAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + komisyonlarAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&BARO_ID=" + komisyonlarAramaInfo.BARO_ID.ToString());
                var veriStr = JObject.Parse(resultStr)["Veri"].ToString();
                var returnVal = JsonConvert.DeserializeObject<List<KomisyonInfo>>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<KomisyonInfo>();
            }
        }

        /// <summary>
        /// Null when the committee cannot be fetched.
        /// </summary>
        public static async Task<KomisyonInfo> KomisyonDetay(int KOMISYON_ID)
        {
            try
            {
                HttpClient client = await GetClient();

                // The reply is the committee itself, not a Veri envelope, so a JSON null body also
                // gives null.
                var resultStr = await client.GetStringAsync(UrlUhap + "MobilKomisyonlar/" + KOMISYON_ID.ToString() + "?SIFRE=" + mitariaSifre);
                var returnVal = JsonConvert.DeserializeObject<KomisyonInfo>(resultStr);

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
