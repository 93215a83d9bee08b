/*
 * Shows one constant-information entry: the page title comes from the entry's type name, and its
 * HTML body is rendered in a WebView that replaces the whole page content.
 */
using BaroApp.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    /// <summary>
    /// <version>1.0.0</version>
    /// <createdDate>28.09.2018</createdDate>
    /// <lastUpdatedDate>06.12.2018</lastUpdatedDate>
    /// <description>Barolar hakkında bilgi veren sabitin barodan gelen html içeriğini görüntülem sayfasıdır.</description>
    /// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BaroHakkindaDetayAcSayfasi : ContentPage
	{
		/// <summary>
		/// This constructor only loads the markup and sets no title or HTML.
		/// </summary>
		public BaroHakkindaDetayAcSayfasi ()
		{
			InitializeComponent();
        }
        /// <summary>
        /// The argument must not be null, because both of its properties are read right away.
        /// </summary>
        public BaroHakkindaDetayAcSayfasi(BaroHakkindaDetayInfo baroHakkindaDetayInfo)
        {

            InitializeComponent();
            Title = baroHakkindaDetayInfo.SABIT_BILGI_TUR_ADI;
            
            var source = new HtmlWebViewSource ();
            source.Html = baroHakkindaDetayInfo.SABIT_BILGI_ICERIK; 

            var browser = new WebView
            {
                Source = source
            };
            // Setting Content here replaces whatever the markup had loaded, so only the WebView
            // remains.
            Content = browser;
        }

	}
}
