/*
 * Groups calls around BilgilendirmeInfo records: a paged list from MobilBilgilendirme filtered by
 * type and home-page flag, a single record by id, the image list of an old news item, and a POST
 * of SmsPostInfo to MobilHizliSmsGonder. Only SmsGonder sends aktifKullanici's AUTH_TOKEN. Each
 * method catches every exception, shows the connection popup and returns an empty list or a new,
 * unfilled object, so an empty result may also mean a failed call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Views;
using Newtonsoft.Json;

namespace BaroApp.Managers
{
    public class BilgilendirmeManager : BaseManager
    {
        public static async Task<IEnumerable<BilgilendirmeInfo>> DuyurularGetir(BilgilendirmeAramaInfo bilgilendirmeAramaInfo)
        {
            try
            {
                var client = await GetClient();

                string mitariaSifre = BaseManager.mitariaSifre;

                // BILGILENDIRME_TURU_ID is sent under the name TIPI. The booleans go through
                // ToString, giving "True" or "False" in the query.
                var resultStr = await client.GetAsync(UrlUhap + "MobilBilgilendirme?SIFRE=" + mitariaSifre + "&PAGENO=" + bilgilendirmeAramaInfo.SayfaNo.ToString() + "&PAGESIZE=" + bilgilendirmeAramaInfo.SayfaBasinaKayitSayisi.ToString() + "&TIPI=" + bilgilendirmeAramaInfo.BILGILENDIRME_TURU_ID.ToString() + "&BARO_ID=" + 42.ToString() + "&ANASAYFA_ICIN_GETIRILSIN_MI=" + bilgilendirmeAramaInfo.ANASAYFA_ICIN_GETIRILSIN_MI.ToString() + "&KULLANICI_GIRIS_YAPTI_MI=" + bilgilendirmeAramaInfo.KULLANICI_GIRIS_YAPTI_MI.ToString());
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<BilgilendirmeSonuc>(veriStr);

                // The list lives in the Veri property of BilgilendirmeSonuc. A body of JSON null
                // makes returnVal null, so this access throws into the catch.
                return returnVal.Veri;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<BilgilendirmeInfo>();
            }
        }

        /// <summary>
        /// Posts smsPostInfo as a UTF-8 JSON body and parses the reply as SmsInfo whatever its
        /// status code.
        /// </summary>
        public static async Task<SmsInfo> SmsGonder(SmsPostInfo smsPostInfo, string islemAdi)
        {
            try
            {
                var client = await GetClient();
                client.DefaultRequestHeaders.Add("AUTH_TOKEN", aktifKullanici.token);

                var content = new StringContent(JsonConvert.SerializeObject(smsPostInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlUhap + "MobilHizliSmsGonder", content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<SmsInfo>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new SmsInfo();
            }
        }

        public static async Task<IEnumerable<EskiHaberResimleriInfo>> ResimListesiGetir(int HaberID)
        {
            try
            {
                var client = await GetClient();

                // The mitariaSifre used here is the BaseManager constant, unlike the managers
                // that declare a local copy.
                var resultStr = await client.GetAsync(App.Url + "MobilEskiHaberResimleri?SIFRE=" + mitariaSifre + "&BARO_ID=" + 42.ToString() + "&HABER_ID=" + HaberID.ToString());
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<IEnumerable<EskiHaberResimleriInfo>>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<EskiHaberResimleriInfo>();
            }
        }

        public static async Task<BilgilendirmeInfo> BilgilendirmeDetayi(int BILGILENDIRME_ID)
        {
            try
            {
                var client = await GetClient();

                // GetStringAsync throws on a non-success status, so that case returns an empty
                // BilgilendirmeInfo after the popup.
                var resultStr = await client.GetStringAsync(App.Url + "MobilBilgilendirme/" + BILGILENDIRME_ID.ToString());
                var returnVal = JsonConvert.DeserializeObject<BilgilendirmeInfo>(resultStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new BilgilendirmeInfo();
            }

        }
    }
}
