/*
 * Reads the courthouse plan: MahkemeTurGetir lists the court types and MahkemeGetir pages through
 * courts, optionally of one type. Both send the shared baroId rather than a value from the caller,
 * and every step runs inside try, so a null search object, a failing status or JSON of another
 * shape ends in the catch.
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
    /// Courts and court types of the courthouse plan. Neither method throws: a failure shows the
    /// connection popup and gives an empty list.
    /// </summary>
    public class MahkemelerManager : BaseManager
    {
        /// <summary>
        /// A MAHKEME_TUR_ID of 0 asks for the courts of every type.
        /// </summary>
        public static async Task<IEnumerable<MahkemelerInfo>> MahkemeGetir(MahkemeAramaInfo mahkemeAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                // MAHKEME_TUR_ID is appended by string concatenation; with type 3, page 1 and size
                // 50 the query carries "&MAHKEME_TUR_ID=3&PAGENO=1&PAGESIZE=50".
                var resultStr = await client.GetStringAsync(UrlUhap + "MobilMahkemeler?SIFRE=" + mitariaSifre + "&MAHKEME_TUR_ID=" + mahkemeAramaInfo.MAHKEME_TUR_ID + "&PAGENO=" + mahkemeAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + mahkemeAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&BARO_ID=" + baroId.ToString());
                // The courts sit in the Veri field of the reply; without that field the indexer
                // gives null and ToString throws into the catch.
                var veriStr = JObject.Parse(resultStr)["Veri"].ToString();
                var returnVal = JsonConvert.DeserializeObject<List<MahkemelerInfo>>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<MahkemelerInfo>();
            }
        }

        public static async Task<IEnumerable<MahkemeTurInfo>> MahkemeTurGetir()
        {
            try
            {
                HttpClient client = await GetClient();

                var resultStr = await client.GetStringAsync(UrlUhap + "MobilMahkemeTurleri?SIFRE=" + mitariaSifre + "&BARO_ID=" + baroId.ToString());
                // Court types come as a bare JSON array, with no Veri envelope and no paging.
                var returnVal = JsonConvert.DeserializeObject<List<MahkemeTurInfo>>(resultStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<MahkemeTurInfo>();
            }
        }
    }
}
