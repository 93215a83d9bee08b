using System;
using System.Collections.Generic;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using BaroApp.Views.Yayinlar;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpandableFileDownloadView : ContentView
    {
        /// <summary>
        /// Only one of the two is set: a legislation item carries its files, while a publication's
        /// files are fetched when it is opened.
        /// </summary>
        private readonly MevzuatInfo mevzuat;
        private readonly YayinlarInfo yayin;

        public ExpandableFileDownloadView(MevzuatInfo mevzuatInfo)
        {
            InitializeComponent();
            mevzuat = mevzuatInfo;
            lblBaslik.Text = mevzuatInfo.BASLIK;
        }

        public ExpandableFileDownloadView(YayinlarInfo yayinlarInfo)
        {
            InitializeComponent();
            yayin = yayinlarInfo;
            lblBaslik.Text = yayinlarInfo.BASLIK;
        }

        /// <summary>
        /// A tap opens the file list under the title, and a second tap closes it; a tapped file is
        /// opened by YayinListviewExpandedView.
        /// </summary>
        async void Baslik_OnTapped(object sender, EventArgs e)
        {
            if (stackLayoutDosyalar.Children.Any())
            {
                imageOk.Rotation = 0;
                stackLayoutDosyalar.Children.Clear();
                return;
            }
            try
            {
                List<BaroMedyaDosyaInfo> dosyalar;
                if (yayin != null)
                {
                    await App.LoadingPopupGosterAsync();
                    dosyalar = await BaroMedyaManager.BaroMedyaDosyalarGetir(yayin.BARO_MEDYA_ID);
                    await App.LoadingPopupGizleAsync();
                }
                else
                {
                    dosyalar = (mevzuat.MevzuatDosyalari ?? new List<DosyaInfo>())
                        .Select(d => new BaroMedyaDosyaInfo { DOSYA_ID = d.DOSYA_ID, DOSYA_ADI = d.DOSYA_ADI })
                        .ToList();
                }
                imageOk.Rotation = 90;
                stackLayoutDosyalar.Children.Add(new YayinListviewExpandedView(dosyalar));
            }
            catch (Exception ex)
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }
    }
}
