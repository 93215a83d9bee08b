/*
 * Pushes a warning popup with one fixed connection message through Rg.Plugins.Popup. The exception
 * argument does not change the text. Callers await the returned push before returning their
 * fallback value.
 */
using System;
using System.Threading.Tasks;
using BaroApp.Enums;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;

namespace BaroApp.Managers
{
    public class HataYonetimiManager
    {
        public static Task KullaniciInternetBaglantisiUyariGoster(Exception olusanHataDetay = null)
        {
            string hataMesaji = "Sunucuya bağlanılamadı. Lütfen internet bağlantınızı kontrol ediniz.";
            return PopupNavigation.Instance.PushAsync(new IslemSonucPopup(hataMesaji, EIslemSonucSimgesi.Uyari, false), true);
        }


    }
}
