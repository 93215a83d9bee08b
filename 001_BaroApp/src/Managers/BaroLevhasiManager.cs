/*
 * Wraps three read calls. BaroLevhasiGetir pages BaroLevhasiInfo results from MobilBaroLevhasi,
 * HazirMesajlariGetir loads HazirMesajInfo records from the UrlGetir server, and AvukatResimGetir
 * fetches a string for a TC_KIMLIK_NO from MobilBaroKartResim. Each takes a new client from
 * BaseManager.GetClient and deserializes the JSON with Newtonsoft. On any exception each shows
 * HataYonetimiManager's connection popup and returns an empty value. AvukatResimGetir reads
 * App.BaroGizlilikTercihleri, so its query depends on BaroTercihleriManager.BaroTercihleriGetir
 * having filled that list earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Views;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    public class BaroLevhasiManager : BaseManager
    {
        public static async Task<IEnumerable<BaroLevhasiInfo>> BaroLevhasiGetir(BaroLevhasiAramaInfo baroLevhasiAramaInfo)
        {
            try
            {
                HttpClient client = await GetClient();

                string mitariaSifre = "LEVHA_SIFRE_PLACEHOLDER";

                // GetStringAsync throws on a non-success status, so an error reply goes straight
                // to the catch. ADI and SOYADI are escaped, with null sent as an empty value, so a
                // name such as "Ali Veli" goes out as Ali%20Veli.
                var resultStr = await client.GetStringAsync(UrlUhap + "MobilBaroLevhasi?SIFRE=" + mitariaSifre + "&ADI=" + Uri.EscapeDataString(baroLevhasiAramaInfo.ADI ?? "") + "&SOYADI=" + Uri.EscapeDataString(baroLevhasiAramaInfo.SOYADI ?? "") + "&BARO_SICIL_NO=" + baroLevhasiAramaInfo.BARO_SICIL_NO + "&sayfaNo=" + baroLevhasiAramaInfo.sayfaNo + "&sayfaBasinaKayitSayisi=" + baroLevhasiAramaInfo.sayfaBasinaKayitSayisi + "&sorgulamaTipi=" + baroLevhasiAramaInfo.SORGU_TIPI + "&BARO_ID=" + baroId + "&MOBILDEN_GELEN_SORGU=" + baroLevhasiAramaInfo.MOBILDEN_GELEN_SORGU + "&KULLANICI_GIRIS_YAPTI_MI=" + baroLevhasiAramaInfo.KULLANICI_GIRIS_YAPTI_MI);
                
                // A response of JSON null makes the member access throw, which the catch turns
                // into an empty list.
                var returnVal = JsonConvert.DeserializeObject<BaroLevhasiAramaSonuc>(resultStr).sonucList;

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<BaroLevhasiInfo>();
            }
        }

        public static async Task<IEnumerable<HazirMesajInfo>> HazirMesajlariGetir()
        {
            try
            {
                HttpClient client = await GetClient();

                // The _baroid and kim values are fixed in the query, so every call asks for the
                // same set.
                var resultStr = await client.GetAsync(UrlGetir + "HazirMesajKayitlar?_baroid=42&kim=9");
                var icerikStr = await resultStr.Content.ReadAsStringAsync();

                // Sonucs is returned as deserialized and is null if the response lacks it.
                var returnVal = JsonConvert.DeserializeObject<HazirMesajAramaSonuc>(icerikStr).Sonucs;

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<HazirMesajInfo>();
            }
        }

        public static async Task<string> AvukatResimGetir(BaroLevhasiAramaInfo baroLevhasiAramaInfo)
        {
            try
            {
                var client = await GetClient();
                string tbbSifre = "LEVHA_SIFRE_PLACEHOLDER";

                // Sends the privacy preference whose BARO_TERCIH_TURU_ID is 7 in
                // App.BaroGizlilikTercihleri; if the preferences are not loaded or that entry is
                // missing, the value is sent empty. More than one matching entry throws, from
                // SingleOrDefault, and the user sees the connection popup.
                var c = await client.GetStringAsync(UrlUhap + "MobilBaroKartResim/0?SIFRE=" +
                                                    tbbSifre + "&TC_KIMLIK_NO=" + baroLevhasiAramaInfo.TC_KIMLIK_NO + "&AVUKAT_DURUM_ID=" + baroLevhasiAramaInfo.SORGU_TIPI.ToString() +
                                                    "&BARO_RESIM_TERCIH_ID=" + App.BaroGizlilikTercihleri
                                                        ?.SingleOrDefault(s => s.BARO_TERCIH_TURU_ID == 7)
                                                        ?.BARO_TERCIH_SECENEK_ID.ToString());
                // The reply is a JSON string literal, so it is deserialized to remove the
                // surrounding quotes and escapes rather than returned raw.
                var returnVal = JsonConvert.DeserializeObject<string>(c);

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
