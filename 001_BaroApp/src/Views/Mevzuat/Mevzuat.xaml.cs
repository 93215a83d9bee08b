/*
 * Fetches legislation records once, when the page is constructed, and shows each one as an
 * ExpandableFileDownloadView in the scroll view, with the shared loading popup up during the
 * request. A failure hides the loader and shows the exception message in an IslemSonucPopup with
 * the failure icon.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALLAVIO.Elements;
using BaroApp.Views.Menu;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;

namespace BaroApp.Views.Mevzuat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MevzuatSayfasi : RallavioContentPage
    {
        ObservableCollection<MevzuatInfo> mevzuatList = new ObservableCollection<MevzuatInfo>();

        public MevzuatSayfasi() : base("#3246ad")
        {
            InitializeComponent();
            MevzuatlariGetir();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Mevzuat);
        }

        async void MevzuatlariGetir()
        {
            mevzuatList.Clear();

            try
            {
                MevzuatAramaInfo mevzuatAramaInfo = new MevzuatAramaInfo()
                {
                    BARO_ID = 42,
                    SayfaNo = 1,
                    SayfaBasinaKayitSayisi = 100
                };
                await App.LoadingPopupGosterAsync();

                // This replaces the field with the returned collection, so the Clear above empties
                // the previous instance, not this one.
                mevzuatList = await MevzuatManager.MevzuatGetir(mevzuatAramaInfo);

                StackLayout stackLayout = new StackLayout();
                stackLayout.Spacing = 0;
                stackLayout.Padding = new Thickness(0, 0, 0, 0);

                foreach (var item in mevzuatList)
                {
                    stackLayout.Children.Add(new ExpandableFileDownloadView(item));
                }

                // A new layout is assigned on each call, so earlier rows are discarded rather than
                // appended to.
                scrollView.Content = stackLayout;
                await App.LoadingPopupGizleAsync();
            }
            catch (Exception hata)
            {
                // The loader is hidden here too, because the hide call on the success path is
                // skipped when an exception is thrown.
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(hata.Message, EIslemSonucSimgesi.Basarisiz));
            }
        }
    }
}
