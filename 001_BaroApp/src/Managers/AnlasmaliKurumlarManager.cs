/*
 * Fetches one page of AnlasmaliKurumlarInfo records from MobilAnlasmaliKurumlar under UrlUhap,
 * building the query from an AnlasmaliKurumlarAramaInfo plus a fixed BARO_ID. Any exception, from
 * the request or from parsing, shows the connection popup and yields an empty list instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Views;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    public class AnlasmaliKurumlarManager : BaseManager
    {
        public static async Task<IEnumerable<AnlasmaliKurumlarInfo>> AnlasmaliKurumlarGetir(AnlasmaliKurumlarAramaInfo AramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                string mitariaSifre = "LEVHA_SIFRE_PLACEHOLDER";

                var resultStr = await client.GetAsync(UrlUhap + "MobilAnlasmaliKurumlar?SIFRE=" + mitariaSifre + "&PAGENO=" + AramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + AramaInfo.SayfaBasinaKayitSayisi.ToString() + "&MERKEZ=" + AramaInfo.MERKEZ.ToString() + "&iller=" + AramaInfo.iller + "&ilceler=" + AramaInfo.ilceler + "&SORGUUSTALARI=" + AramaInfo.SORGUUSTALARI.ToString() + "&BARO_ID=" + 42.ToString() + "&MOBILDEN_GELEN_SORGU=" + AramaInfo.MOBILDEN_GELEN_SORGU + "&KULLANICI_GIRIS_YAPTI_MI=" + AramaInfo.KULLANICI_GIRIS_YAPTI_MI.ToString());
                var icerikStr = await resultStr.Content.ReadAsStringAsync();
                var veriStr = JsonConvert.DeserializeObject<AnlasmaliKurumlarSonuc>(icerikStr);
                // If the body parses but has no SonucList, null is returned rather than an empty
                // list. A body of JSON null makes veriStr null, so this access throws into the
                // catch.
                var returnVal = veriStr.SonucList;

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<AnlasmaliKurumlarInfo>();
            }
        }
    }
}
