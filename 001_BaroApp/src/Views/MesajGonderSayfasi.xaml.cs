/*
 * Composes and sends an SMS to a given number. The constructor sizes controls from the stored
 * screen dimensions and subscribes to "MesajIcerik" messages so that another view can fill the
 * message entry. It also starts loading ready-made messages without awaiting them. One tap handler
 * hands the number and text to the platform SMS composer, or shows a warning popup when the number
 * flag is off or the text is empty. The other tap handler opens a popup listing the ready-made
 * messages loaded so far.
 */
using RALLAVIO.DevicesManager.RallavioCore;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using BaroApp.Views.Popup;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static RALLAVIO.DevicesManager.RallavioCore.RallavioMessagingCenter;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MesajGonderSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        #region Değişken

        List<string> pickerMesajListesi;

        /// <summary>
        /// Filled asynchronously by HazirMesajlariGetir and handed to MesajListPopup; it starts as
        /// an empty list, so the popup never receives null.
        /// </summary>
        List<HazirMesajInfo> mesajListesiGenel = new List<HazirMesajInfo>();
        /// <summary>
        /// Set from the constructor argument; when false, the send tap only shows the
        /// missing-number warning.
        /// </summary>
        bool _numaraVarMi = true;

        #endregion

        #region Constructor/Destructor

        public MesajGonderSayfasi(string numara, bool numaraVarMi) : base("#3246ad")
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS only, the message frame is 7% of the screen height, e.g. 0.07 × 820 =
                // 57.4.
                frameMesaj.HeightRequest = (App.ekranAyarlari.EkranBoy * 0.07);
            }

            frameEditor.HeightRequest = (App.ekranAyarlari.EkranBoy * 0.55);
            lblNumara.Text = numara;
            frmGonder.WidthRequest = (App.ekranAyarlari.EkranEn * 0.43);
            frmGonder.HeightRequest = (App.ekranAyarlari.EkranBoy * 0.07);
            smsPicker.HeightRequest = (App.ekranAyarlari.EkranBoy * 0.066);
            _numaraVarMi = numaraVarMi;

            // Any "MesajIcerik" string published through RallavioMessagingCenter replaces the
            // whole entry text rather than appending to it.
            MessagingCenter.Subscribe<RallavioMessagingCenter, string>(this, "MesajIcerik", async (s, value) =>
            {
                rallavioEntryMesaj.Text = value;
            });

            // Not awaited, so the constructor returns and the page can appear while messages are
            // still loading.
            HazirMesajlariGetir();
        }
        #endregion

        #region Eventler

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.BaroLevhasi);
        }

        async void HazirMesajlariGetir()
        {
            pickerMesajListesi = new List<string>();

            foreach (var item in await BaroLevhasiManager.HazirMesajlariGetir())
            {
                mesajListesiGenel.Add(item);
            }
        }

        private void smsPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            string param = null;

            // Only entries whose return parameter is "ileri" move focus onward; the target name
            // comes from the entry's rallavioCommand.
            if ((sender as RALLAVIO.Elements.LoginPageEntry)?.ReturnCommandParameter?.ToString() == "ileri")
            {
                param = (sender as RALLAVIO.Elements.LoginPageEntry)?.rallavioCommand?.ToString();

                Siradaki(param);
            }
        }

        void Siradaki(string param)
        {
            if (param == null)
            {
                return;
            }

            switch (param)
            {
                // Only "entrySoyadi" has a focus target; any other value does nothing.
                case "entrySoyadi":
                    smsPicker.Focus();
                    break;
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (_numaraVarMi)
            {
                // The displayed number is trimmed and reformatted before it is checked and sent.
                string numara = RALLAVIO.DevicesManager.Manager.RallavioMethodlar.TelefonFormatSifirla(lblNumara.Text.Trim());
                string mesaj = rallavioEntryMesaj.Text;

                // With an empty number but text present, neither branch runs and no message is
                // shown; with empty text, the warning popup appears.
                if (!string.IsNullOrEmpty(numara) && !string.IsNullOrEmpty(mesaj))
                {
                    var messenger = CrossMessaging.Current.SmsMessenger;

                    // When the device cannot send SMS, the tap ends without any feedback.
                    if (messenger.CanSendSms)
                    {
                        messenger.SendSms(numara, mesaj);
                    }
                }
                else if (string.IsNullOrEmpty(mesaj))
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup($"Mesaj alanı boş geçilemez.", EIslemSonucSimgesi.Uyari));
                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Gönderilecek kullanıcıya ait cep telefon numarası bulunamadı.", EIslemSonucSimgesi.Uyari));
            }
        }

        async void TapGestureRecognizer_Tapped_1(object sender, System.EventArgs e)
        {
            // The popup receives whatever messages have been added to the list at the moment of
            // the tap.
            await PopupNavigation.Instance.PushAsync(new MesajListPopup(mesajListesiGenel));
        }
        #endregion
    }
}
