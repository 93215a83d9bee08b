/*
 * Shows one help question with an answer that can be expanded and collapsed, and coordinates with
 * sibling views so that opening one collapses the others. Tapping toggles the answer's visibility,
 * the arrow icon and the background. Opening an item also broadcasts its ID under "YardimAc". Each
 * subscribed view then runs AciksaKapat, which collapses that view unless the ID is its own.
 */
using BaroApp.Entities;
using RALLAVIO.DevicesManager.RallavioCore;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Yardim
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YardimView : ContentView
    {
        YardimInfo yardimInfo { get; set; }
        public YardimView(YardimInfo info)
        {
            InitializeComponent();
            yardimInfo = info;
            stack.BackgroundColor = Color.White;
            AcKapatIcon.Source = yardimInfo.AC_KAPAT_IKON;
            YardimSorusu.Text = yardimInfo.YARDIM_SORUSU;
            YardimCevap.Text = yardimInfo.YARDIM_CEVAP;
            YardimCevap.IsVisible = false;
            // Font sizes scale with the screen setting: an EkranBoy of 800 gives 18.4 for the
            // question and 16 for the answer.
            YardimSorusu.FontSize = App.ekranAyarlari.EkranBoy * 0.023;
            YardimCevap.FontSize = App.ekranAyarlari.EkranBoy * 0.020;
            // An item that opens sends its ID under "YardimAc", so the other open items close.
            MessagingCenter.Subscribe<RallavioMessagingCenter, string>(this, "YardimAc", (s, ID) => AciksaKapat(ID));
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            if (YardimCevap.IsVisible)
            {
                AcKapatIcon.Source = "gri_ok.png";
                stack.BackgroundColor = Color.White;
                YardimCevap.IsVisible = false;

            }
            else
            {
                stack.BackgroundColor = Color.WhiteSmoke;
                AcKapatIcon.Source = "gri_ok_asagi.png";
                YardimCevap.IsVisible = true;
                new RallavioMessagingCenter().RallavioSend(yardimInfo.YARDIM_ID.ToString(), "YardimAc");


            }


        }

        void AciksaKapat(string ID)
        {

            // IDs are compared as strings, so the opening item, which also receives its own
            // broadcast, stays open; any other item with the same ID would stay open too.
            if (!yardimInfo.YARDIM_ID.ToString().Equals(ID))
            {
                if (YardimCevap.IsVisible)
                {

                    YardimCevap.IsVisible = false;
                    AcKapatIcon.Source = "gri_ok.png";
                    stack.BackgroundColor = Color.White;
                }

            }

        }
    }
}
