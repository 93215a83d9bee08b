/*
 * Sends calculation requests to the UrlBuroTek server. Four methods POST their search object as
 * JSON to the same Hesaplama address and differ only in request and result types. FaizListesiGetir
 * reads a list from Faiz with a query built by queryOlustur. On failure each method shows the
 * connection popup and returns a fallback. The field that marks the failure differs from method to
 * method.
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
    public class HesaplamaAraclariManager : BaseManager
    {
        public static async Task<IslemSonuc> FaizHesaplama(FaizHesapAramaInfo faizHesapAramaInfo)
        {
            try
            {
                var client = await GetClient();

                // The whole FaizHesapAramaInfo is serialized with Newtonsoft's default settings,
                // so property names reach the server exactly as declared.
                var content = new StringContent(JsonConvert.SerializeObject(faizHesapAramaInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlBuroTek + "Hesaplama", content);
                // ReadAsStringAsync reads the body regardless of status, so an error reply that
                // still parses as IslemSonuc is returned as the result.
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<IslemSonuc>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                // The fallback sets only mesaj, to the same text the popup shows. The other
                // IslemSonuc fields keep their defaults.
                return new IslemSonuc { mesaj = "Sunucuya bağlanılamadı. Lütfen internet bağlantınızı kontrol ediniz." };
            }
        }

        public static async Task<SerbestMeslekMakbuzuInfo> SerbestMeslekMakbuzuHesaplama(SerbestMeslekMakbuzuAramaInfo serbestMeslekMakbuzuAramaInfo)
        {
            try
            {
                var client = await GetClient();

                var content = new StringContent(JsonConvert.SerializeObject(serbestMeslekMakbuzuAramaInfo), Encoding.UTF8, "application/json");
                // This is the same Hesaplama address as FaizHesaplama. Only the serialized type
                // differs, and the reply is read as SerbestMeslekMakbuzuInfo.
                var resultStr = await client.PostAsync(UrlBuroTek + "Hesaplama", content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<SerbestMeslekMakbuzuInfo>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new SerbestMeslekMakbuzuInfo { mesaj = "Sunucuya bağlanılamadı. Lütfen internet bağlantınızı kontrol ediniz." };
            }
        }

        public static async Task<IslemSonuc> VekaletHesaplama(VekaletAramaInfo vekaletAramaInfo)
        {
            try
            {
                var client = await GetClient();

                var content = new StringContent(JsonConvert.SerializeObject(vekaletAramaInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlBuroTek + "Hesaplama", content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<IslemSonuc>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                // Unlike FaizHesaplama, this fallback marks failure with Hata = true and leaves
                // mesaj unset, so a caller has to check Hata.
                return new IslemSonuc() { Hata = true };
            }
        }

        public static async Task<IEnumerable<FaizHesapInfo>> FaizListesiGetir(FaizHesapGetirAramaInfo faizGetirAramaInfo)
        {
            try
            {
                var client = await GetClient();

                // The query comes from FaizHesapGetirAramaInfo through queryOlustur, so an unset
                // FAIZ_ADI is sent empty.
                var resultStr = await client.GetStringAsync(UrlBuroTek + "Faiz" +
                                                        queryOlustur(typeof(FaizHesapGetirAramaInfo),
                                                            faizGetirAramaInfo));
                // GetStringAsync throws on a non-success status, so an error reply ends in the
                // catch. A body of JSON null returns null, not an empty list.
                var returnVal = JsonConvert.DeserializeObject<IEnumerable<FaizHesapInfo>>(resultStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                return new List<FaizHesapInfo>();
            }
        }

        public static async Task<DavaHarciveGiderAvansiInfo> DavaHarciHesaplama(DavaHarciveGiderAvansiAramaInfo davaHarciveGiderAvansiAramaInfo)
        {
            try
            {
                var client = await GetClient();

                var content = new StringContent(JsonConvert.SerializeObject(davaHarciveGiderAvansiAramaInfo), Encoding.UTF8, "application/json");
                var resultStr = await client.PostAsync(UrlBuroTek + "Hesaplama", content);
                var veriStr = await resultStr.Content.ReadAsStringAsync();
                var returnVal = JsonConvert.DeserializeObject<DavaHarciveGiderAvansiInfo>(veriStr);

                return returnVal;
            }
            catch (Exception e)
            {
                await HataYonetimiManager.KullaniciInternetBaglantisiUyariGoster(e);
                // Failure is marked by basariDurumu = false here, while the other calculations use
                // mesaj or Hata.
                return new DavaHarciveGiderAvansiInfo() {basariDurumu = false};
            }
        }

    }
}
