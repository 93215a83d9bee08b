/*
 * Shared base for the manager classes. It holds the server base addresses, fixed request values
 * and the current user objects, and supplies GetClient and queryOlustur to derived managers.
 * GetClient makes a new HttpClient that asks for JSON. queryOlustur turns a search object's
 * properties into a query string by reflection through queryGetir. The static constructor runs
 * before the URL fields are first read, so the BARO_API_URL override is in place before any
 * request address is built.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using BaroApp.Entities;

namespace BaroApp.Managers
{
    public class BaseManager

    {
        public const string mitariaSifre = "API_SIFRE_PLACEHOLDER";
        protected static string UrlUhap = "https://www.mobilapi.example/api/";
        protected static string UrlBuroTek = "https://www.hesaplama.example/api/";
        protected static string TestUrl = "http://t2.test.example/api/";
        protected static string UrlGetir = "https://auth.example/api/FM/";
        public const int baroId = 42;
        /// <summary>
        /// aktifKullanici supplies the AUTH_TOKEN header in BilgilendirmeKisiManager and
        /// BilgilendirmeManager.SmsGonder. When it is null those calls throw and fall into their
        /// catch blocks.
        /// </summary>
        public static KullaniciInfo aktifKullanici;
        public static KullaniciBuroInfo aktifBuroKullanici;

        /// <summary>
        /// The setting BARO_API_URL, when the environment has it, points the app at another
        /// server: "http://127.0.0.1:5080/" gives ".../api/" for UrlUhap and UrlBuroTek and
        /// ".../api/FM/" for UrlGetir.
        /// </summary>
        static BaseManager()
        {
            string sunucu = Environment.GetEnvironmentVariable("BARO_API_URL");
            if (!string.IsNullOrEmpty(sunucu))
            {
                UrlUhap = sunucu + "api/";
                UrlBuroTek = sunucu + "api/";
                UrlGetir = sunucu + "api/FM/";
            }
        }
        protected static async Task<HttpClient> GetClient()
        {
            try
            {
                // Each call builds a new client, so a header a caller adds, such as AUTH_TOKEN,
                // stays on that one client only.
                HttpClient client = new HttpClient
                {
                    DefaultRequestHeaders = { { "Accept", "application/json" } }
                };

                return client;
            }
            catch (Exception)
            {
                throw new HttpRequestException("HttpClient nesnesi üretiminde hata meydana geldi. Basemanager");
            }
        }

        /// <summary>
        /// Returns every property that GetRuntimeProperties reports for t as an N-by-1 array whose
        /// single column holds the PropertyInfo.
        /// </summary>
        private static object[,] queryGetir(Type t)
        {
            try
            {
                PropertyInfo[] queryProperties = t.GetRuntimeProperties().ToArray();

                var returnArray = new object[queryProperties.Length, 1];

                for (int i = 0; i < queryProperties.Length; i++)
                {
                    PropertyInfo propertyInfo = queryProperties[i];
                    returnArray[i, 0] = propertyInfo;
                }

                return returnArray;
            }
            catch (Exception e)
            {
                throw new ArgumentNullException("QueryGetir method hatası. => " + e);
            }
        }

        /// <summary>
        /// Builds a "?name=value&amp;..." string from the properties of tipi that myObject also
        /// has. For example, A=1 and B="x" give "?A=1&amp;B=x". Values are URL encoded.
        /// </summary>
        public static string queryOlustur(Type tipi, object myObject) //queryGetir ddiğimiz propertyleri alalım ve bunların objedeki değerlerini bulup bir sorgu oluştuıralım
        {
            try
            {
                var queryStr = string.Empty;
                queryStr += "?";

                var query = queryGetir(tipi);
                Type sonucTipi = myObject.GetType();
                PropertyInfo sonucPropInfo;

                // For each property of tipi, the property of myObject with the same name is found
                // by a linear scan. Properties of tipi that myObject lacks add nothing to the
                // query.
                for (int i = 0; i <= query.GetUpperBound(0); i++)
                {
                    PropertyInfo propertyInfo = (PropertyInfo) query[i, 0];

                    PropertyInfo[] sonucProps = sonucTipi.GetRuntimeProperties().ToArray();
                    for (int j = 0; j < sonucProps.Length; j++)
                    {
                        sonucPropInfo = sonucProps[j];

                        if (sonucPropInfo.Name == propertyInfo.Name)
                        {
                            // A null property value is sent as an empty value.
                            queryStr = queryStr + sonucPropInfo.Name + @"=" +
                                       Uri.EscapeDataString(sonucPropInfo.GetValue(myObject, null)?.ToString() ?? "") + "&";
                            break;
                        }
                    }
                }

                // Dropping the last character removes the trailing "&". When no property matched,
                // it removes the lone "?" and the result is an empty string.
                return queryStr.Substring(0, (queryStr.Length - 1));
            }
            catch (Exception e)
            {
                throw new ArgumentNullException("QueryOlustur method hatası. => " + e);
            }
        }
    }
}
