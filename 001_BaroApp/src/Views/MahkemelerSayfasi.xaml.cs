using BaroApp.Entities;
using BaroApp.Views.Menu;
using BaroApp.Managers;

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using BaroApp.Enums;

namespace BaroApp.Views
{
    public partial class MahkemelerSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        /// <summary>
        /// The page is built with a colour string, and the court list starts loading from here.
        /// MahkemeGetir is async void, so the constructor returns before any data arrives.
        /// </summary>
        public MahkemelerSayfasi() : base("#3246ad")
        {
            this.InitializeComponent ();

            MahkemeGetir();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each time the page is shown, the menu is told that the court entry is the active
            // one.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Mahkeme);
        }

        List<MahkemeTurInfo> mahkemeTurLst = new List<MahkemeTurInfo>();
        /// <summary>
        /// Courts are collected here first, then grouped under the types in mahkemeTurLst. Neither
        /// list is ever cleared.
        /// </summary>
        List<MahkemelerInfo> mahkemeLst = new List<MahkemelerInfo>();
        private async void MahkemeGetir()
        {


            try
            {
                IsBusy = true;

                MahkemeAramaInfo aramaInfo = new MahkemeAramaInfo();
                // A type id of 0 is sent with page 1 and a page size of 150, so at most 150 courts
                // come back from this call.
                aramaInfo.MAHKEME_TUR_ID = 0;
                aramaInfo.SayfaNo = 1;
                aramaInfo.SayfaBasinaKayitSayisi = 150;

                var result = await MahkemelerManager.MahkemeGetir(aramaInfo);
                foreach (var item in result)
                {
                    mahkemeLst.Add(item);
                }

                // The courts are already in mahkemeLst when this is called, so the grouping step
                // sees every loaded court.
                MahkemeTurGetir();
            }
            finally
            {
                IsBusy = false;
            }
            
        }

        private async void MahkemeTurGetir()
        {
            try
            {
                IsBusy = true;

                var result = await MahkemelerManager.MahkemeTurGetir();
                if(result.Count() > 0)
                {
                    foreach (var item in result)
                    {
                        mahkemeTurLst.Add(item);
                    }

                    ObservableCollection<MahkemeViewModel1<string,MahkemelerInfo>> lstSource = new ObservableCollection<MahkemeViewModel1<string, MahkemelerInfo>>();

                    foreach (var item in mahkemeTurLst)
                    {
                        // Each type becomes one group holding the courts with its id. For example,
                        // type 3 gets the courts whose MAHKEME_TUR_ID is 3, and courts with an id
                        // matching no type are left out.
                        lstSource.Add(new MahkemeViewModel1<string, MahkemelerInfo>(item.MAHKEME_TUR_ADI,
                            mahkemeLst.Where(s => s.MAHKEME_TUR_ID == item.MAHKEME_TUR_ID)));
                    }

                    // The list view is bound to the grouped collection, one group per type in the
                    // order the types were returned.
                    lstMahkemeler.BindingContext = lstSource;
                }
                else
                {
                    await DisplayAlert("Uyarı", "Mahkeme türü bulunamadı.", "Tamam");
                }
            }
            finally
            {
                IsBusy = false;
            }

            
        }
    }
}
