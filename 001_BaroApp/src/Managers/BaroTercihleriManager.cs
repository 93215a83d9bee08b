/*
 * Loads the preference list into the shared App.BaroGizlilikTercihleri, which
 * BaroLevhasiManager.AvukatResimGetir later searches. It returns a success flag. Unlike the other
 * managers, a failure shows no popup and leaves any earlier list in place, because the assignment
 * is the last step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BaroApp.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaroApp.Managers
{
    public class BaroTercihleriManager : BaseManager
    {
        public static async Task<bool> BaroTercihleriGetir()
        {
            try
            {
                var client = await GetClient();

                var resultStr = await client.GetStringAsync(App.Url + "barotercihleri?PAGING=false&BARO_ID=" + 42.ToString()); 
                var sayfalamaSonucStr = JsonConvert.DeserializeObject<SayfalamaSonuc>(resultStr).Veri.ToString();
                App.BaroGizlilikTercihleri =  JsonConvert.DeserializeObject<List<BaroTercihleriInfo>>(sayfalamaSonucStr);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
