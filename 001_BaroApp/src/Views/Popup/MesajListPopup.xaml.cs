/*
 * Builds a tappable list of ready-made messages inside a popup and hands the chosen text back to
 * the rest of the app. The list constructor adds one grid row per message and fills it with a
 * label. A tap on that label calls MesajGonder. MesajGonder broadcasts the label's text under the
 * "MesajIcerik" key, then closes the popup, so whatever listens for that key receives the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Enums;
using RALLAVIO.DevicesManager.RallavioCore;
using System.Threading.Tasks;
using BaroApp.Entities;

namespace BaroApp.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MesajListPopup : Rg.Plugins.Popup.Pages.PopupPage
    {

        public ICommand RowTappedCommand { get; private set; }


        /// <summary>
        /// This constructor only loads the XAML, so the grid stays empty because no messages are
        /// added.
        /// </summary>
        public MesajListPopup()
        {
            InitializeComponent();
            var ekranGenisligi = App.ekranAyarlari.EkranBoy;

        }

        public MesajListPopup(List<HazirMesajInfo> gelen)
        {
            InitializeComponent();

            var ekranGenisligi = App.ekranAyarlari.EkranBoy;

            // Message i goes into row i, and every row is one star unit high, so rows share the
            // grid height equally: three messages give each row a third.
            for (var i = 0; i < gelen.Count; i++)
            {
                RowDefinition nr = new RowDefinition();
                nr.Height = new GridLength(1, GridUnitType.Star);
                gridList.RowDefinitions.Add(nr);

                // Even and odd rows differ only in font, light Roboto for even indexes and regular
                // Roboto for odd ones, so neighbouring rows alternate.
                if (i % 2 == 0)
                {
                    var label = new Label
                    {
                        Text = gelen[i].HAZIR_MESAJ_ICERIK,
                        Margin = 10,
                        TextColor = Color.Black,
                        FontFamily = "Roboto-Light.ttf#Roboto-Light",
                        BackgroundColor = Color.Transparent,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };

                    TapGestureRecognizer imageLabelTapped = new TapGestureRecognizer() { NumberOfTapsRequired = 1, CommandParameter = gelen[i].HAZIR_MESAJ_ICERIK };
                    imageLabelTapped.TappedCallback = (sender, args) =>
                    {
                        // The text sent is read from the tapped label itself, which holds the same
                        // message content as CommandParameter.
                        var label2 = sender as Label;
                        MesajGonder(label2.Text);
                    };
                    label.GestureRecognizers.Add(imageLabelTapped);
                    gridList.Children.Add(label, 0, i);

                }
                else
                {
                    var label = new Label
                    {
                        Text = gelen[i].HAZIR_MESAJ_ICERIK,
                        Margin = 10,
                        TextColor = Color.Black,
                        FontFamily = "Roboto-Regular.ttf#Roboto-Regular",
                        BackgroundColor = Color.Transparent,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };

                    TapGestureRecognizer imageLabelTapped2 = new TapGestureRecognizer() { NumberOfTapsRequired = 1, CommandParameter = gelen[i].HAZIR_MESAJ_ICERIK };
                    imageLabelTapped2.TappedCallback = (sender, args) =>
                    {
                        var label2 = sender as Label;
                        MesajGonder(label2.Text);
                    };
                    label.GestureRecognizers.Add(imageLabelTapped2);
                    gridList.Children.Add(label, 0, i);
                }

                // Every row except the last gets a divider. The divider shares row i with the
                // label, and EndAndExpand pushes it to the bottom of the row as a one-unit line
                // between consecutive messages.
                if (i < gelen.Count - 1)
                {
                    gridList.Children.Add(new BoxView
                    {
                        HeightRequest = 1,
                        Margin = new Thickness(10, 0, 10, 0),
                        Color = Color.FromHex("#ededed"),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.EndAndExpand
                    }, 0, i);
                }


            }

        }
        async void MesajGonder(string mesaj)
        {
            var messageCenter = new RallavioMessagingCenter();
            // The message goes out before the popup closes. On iOS a 300 ms pause sits between the
            // send and the pop, while other platforms pop at once.
            messageCenter.RallavioSend(mesaj, "MesajIcerik");

            if (Device.RuntimePlatform == Device.iOS)
            {
                await Task.Delay(300);
            }

            // Pops the top page of the shared popup stack with animation.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }



    }
}
