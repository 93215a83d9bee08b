/*
 * A results page that loads bar register entries matching a search criterion into a list view. It
 * lets a logged-in user text or call an entry's mobile number, and shows a popup with the entry's
 * photo. Each tap handler finds its row by casting the tapped Image's Source BindingContext to
 * BaroLevhasiInfo. SMS and calling check BeniHatirlaAyarlari.kullaniciGirisYaptiMi, but photo
 * viewing does not.
 */
using BaroApp.Entities;
using BaroApp.Help;
using BaroApp.Managers;
using BaroApp.Views;
using System;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvukatSonucSayfasi : ContentPage
    {

        public AvukatSonucSayfasi()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The query is started without being awaited, so the page is built and shown while results
		/// are still loading.
		/// </summary>
		public AvukatSonucSayfasi(BaroLevhasiAramaInfo Kriter)
		{
			InitializeComponent();
			NavigationPage.SetBackButtonTitle(this, "");
			LevhaSorgulamaSonucGetir(Kriter);
		}

		/// <summary>
		/// Being async void, an exception from the manager call is not caught here, but the finally
		/// block still clears IsBusy.
		/// </summary>
		private async void LevhaSorgulamaSonucGetir(BaroLevhasiAramaInfo kriter)
		{
			IsBusy = true;

			try
			{
				var BaroLevhasiSonucListesi = await BaroLevhasiManager.BaroLevhasiGetir(kriter);
				lstvwBaroLevhasi.ItemsSource = BaroLevhasiSonucListesi;
			}
			finally
			{
				IsBusy = false;
			}
		}

		private void SmsGonder(object sender, EventArgs e)
		{
			if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
			{

				object harfliList = ((Image)sender).Source.BindingContext;
				string number = "";
				number = ((BaroLevhasiInfo)harfliList).CEP_TELEFONU;
				bool durum = true;
				// With no number, an explanatory text goes to the next page in its place, and
				// durum false marks that the string is not a number.
				if (string.IsNullOrEmpty(number))
				{
					number = "Kayıtlı Cep Tel. Numarası bulunmamaktadır.";
					durum = false;
				}
				Navigation.PushAsync(new MesajGonderSayfasi(number, durum));
			}
			else
			{
				DisplayAlert("Uyarı", "Sms göndermek için kullanıcı girişi yapmalısınız.", "Tamam");
			}
		}

		private void Call(object sender, EventArgs e)
		{
			if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
			{

				object harfliList = ((Image)sender).Source.BindingContext;

				var kisi = new BaroLevhasiInfo();
				kisi = (BaroLevhasiInfo)harfliList;
				string number = "";
				string num = "";
				if (!String.IsNullOrEmpty(kisi.CEP_TELEFONU))
				{
					number = kisi.CEP_TELEFONU;
					if (number.Contains("("))
						number = number.Replace("(", string.Empty);
					if (number.Contains(")"))
						number = number.Replace(")", string.Empty);
					if (number.Contains("-"))
						number = number.Replace("-", string.Empty);

					num = number.Replace(" ", string.Empty).Trim();
					// After stripping the brackets, dashes and spaces, a number shorter than 11
					// characters gets a leading zero, e.g. "(532) 123-4567" becomes "5321234567"
					// and then "05321234567".
					if (num.Length < 11)
					{
						num = "0" + num;
					}

					if (!String.IsNullOrEmpty(number))
					{
						// Dialing happens only when the platform reports it can make phone calls.
						var phoneDialer = Plugin.Messaging.CrossMessaging.Current.PhoneDialer;
						if (phoneDialer.CanMakePhoneCall
						   && !String.IsNullOrEmpty(num))
							phoneDialer.MakePhoneCall(num);
					}
				}
				else
				{
					DisplayAlert("Uyarı", "Kayıtlı bir cep telefonu numarası bulunmamaktadır .", "Tamam");
				}
			}
			else
			{
				DisplayAlert("Uyarı", "Arama yapmak için kullanıcı girişi yapmalısınız.", "Tamam");
			}

    }
        private async void ResimGoster(object sender, EventArgs e)
        {
            object harfliList = ((Image)sender).Source.BindingContext;
            var kisi = new BaroLevhasiInfo();
            kisi = (BaroLevhasiInfo)harfliList;
            ImageSource imageSource;
            string imageSource2 = await BaroLevhasiManager.AvukatResimGetir(new BaroLevhasiAramaInfo { TC_KIMLIK_NO = kisi.TC_KIMLIK_NO, SORGU_TIPI = kisi.TIP });
            // A result starting with "/" is decoded as base64 image data after the first comma. If
            // there is no comma, IndexOf gives -1, so the whole string is decoded. Any other
            // result falls back to the bundled icon.png.
            if (imageSource2.StartsWith("/"))
            {
                var base64Str = imageSource2;
                var pos = base64Str.IndexOf(",");
                var realBase64 = base64Str.Substring(pos + 1);
                // The factory creates a new stream each time the image source asks for one,
                // decoding the base64 text again.
                imageSource = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(realBase64)));
                kisi.RESIMIMGS = imageSource;
            }
            else
            {
                imageSource = ImageSource.FromFile("icon.png");
                kisi.RESIMIMGS = imageSource;
            }
            // The image is also kept on the entry's RESIMIMGS.
            resim1.Source = kisi.RESIMIMGS;
            adSoyad.Text = kisi.AD_SOYAD;
            AvukatResim.IsVisible = true;
        }

        /// <summary>
        /// Only hides the popup; the loaded image and name stay set until the next ResimGoster
        /// call.
        /// </summary>
        private void ResimKapat(object sender, EventArgs e)
        {
            AvukatResim.IsVisible = false;
        }

    }
}
