/*
 * Menu entry model for Xamarin.Forms binding, where one active flag drives the icon file name,
 * text color and side bar color. Setting IsAktif raises change events for those three computed
 * properties so bound views refresh. Other setters raise nothing unless OnPropertyChanged is
 * called.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace BaroApp.Views.Menu
{
    public class BaroMenuSayfasiMenuItem : INotifyPropertyChanged
    {
        public BaroMenuSayfasiMenuItem()
        {
            // Each item opens BaroMenuSayfasiDetail until the caller assigns another page type.
            SAYFA_YOLU = typeof(BaroMenuSayfasiDetail);
        }

        /// <summary>
        /// Base icon name without extension; IKON adds the suffix.
        /// </summary>
        public string _IKON { get; set; }
        public int MENU_ID { get; set; }
        public string MENU_ADI { get; set; }
        public Type SAYFA_YOLU { get; set; }

        public string TEXT_COLOR { get; set; }

        bool _IsAktif { get; set; }

        public bool IsAktif
        {
            get
            {
                return _IsAktif;
            }
            set
            {
                _IsAktif = value;
                if (PropertyChanged != null)
                {
                    // These strings must match the computed property names, or bindings will not
                    // refresh when the flag changes.
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TextColor"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IKON"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SolBarColor"));
                }
            }
        }

        public string IKON
        {
            get
            {
                if (IsAktif)
                {
                    // For example, a base name of "ev" gives "ev_aktif.png" when active and
                    // "ev.png" otherwise.
                    return _IKON + "_aktif.png";
                }
                else
                {
                    return _IKON + ".png";
                }
            }
            set
            {
                _IKON = value;
            }
        }

        public Color TextColor
        {
            get
            {
                if (IsAktif)
                {
                    return Color.FromHex("#3dbbb8");
                }
                else return Color.FromHex("#525252");
            }
        }

        public Color SolBarColor
        {
            get
            {
                if (IsAktif)
                {
                    return Color.FromHex("#3dbbb8");
                }
                else return Color.Transparent;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lets callers notify a named property whose setter does not notify itself.
        /// </summary>
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }
    }
}
