/*
 * Shows a two-state checkbox as an image that switches between dolu_kutu.png (checked) and
 * bos_kutu.png (unchecked) when tapped. The current file name is kept in the control's own
 * ResourceDictionary under the key "DosyaAdi". The constructor seeds that entry, the tap handler
 * rewrites it together with Source, and SecimDurumuKontrolEt reads it back to report the state.
 */
using BaroApp.Enums;
using Xamarin.Forms;

namespace BaroApp.Elements
{
    public class RallavioCheckBox : Image
    {
        int secilenElementsRengi;
        bool secilenSecimDurumu;

        public RallavioCheckBox(bool secimDurumu, int elementRengi)
        {
            // A new dictionary for each control keeps each checkbox's state separate, and it
            // starts empty, so the Resources.Add calls below do not hit an existing key.
            Resources = new ResourceDictionary();
            secilenElementsRengi = elementRengi;
            secilenSecimDurumu = secimDurumu;

            if (secimDurumu)
            {
                // Every case, default included, adds the same file, so only secimDurumu decides
                // the starting image and elementRengi does not.
                switch (elementRengi)
                {
                    case (int)ElementsRenkleri.Beyaz:
                        Resources.Add("DosyaAdi", "dolu_kutu.png");
                        break;
                    case (int)ElementsRenkleri.Siyah:
                        Resources.Add("DosyaAdi", "dolu_kutu.png");
                        break;
                    case (int)ElementsRenkleri.SecimYok:
                        Resources.Add("DosyaAdi", "dolu_kutu.png");
                        break;

                    default:
                        Resources.Add("DosyaAdi", "dolu_kutu.png");
                        break;
                }
            }
            else
            {
                switch (elementRengi)
                {
                    case (int)ElementsRenkleri.Beyaz:
                        Resources.Add("DosyaAdi", "bos_kutu.png");
                        break;
                    case (int)ElementsRenkleri.Siyah:
                        Resources.Add("DosyaAdi", "bos_kutu.png");
                        break;
                    case (int)ElementsRenkleri.SecimYok:
                        Resources.Add("DosyaAdi", "bos_kutu.png");
                        break;

                    default:
                        Resources.Add("DosyaAdi", "bos_kutu.png");
                        break;
                }
            }
            // Reads back the seeded name, so the shown image starts in step with the stored state.
            var dosyaAdi = Resources["DosyaAdi"];
            Source = ImageSource.FromFile(dosyaAdi.ToString());
            // A tap anywhere on the image calls CheckBoxTiklaninca.
            TapGestureRecognizer checkBoxClickTap = new TapGestureRecognizer();
            checkBoxClickTap.Tapped += CheckBoxTiklaninca;
            GestureRecognizers.Add(checkBoxClickTap);
        }

        /// <summary>
        /// Flips the stored name and the shown image together. The first matching branch wins, so
        /// checked becomes unchecked and unchecked becomes checked.
        /// </summary>
        public void CheckBoxTiklaninca(object sender, System.EventArgs args)
        {
            var val = Resources["DosyaAdi"];

            if (val.ToString() == "dolu_kutu.png")
            {
                Resources["DosyaAdi"] = "bos_kutu.png";
                this.Source = ImageSource.FromFile("bos_kutu.png");
            }
            else if (val.ToString() == "dolu_kutu.png")
            {
                Resources["DosyaAdi"] = "bos_kutu.png";
                this.Source = ImageSource.FromFile("bos_kutu.png");
            }
            else if (val.ToString() == "bos_kutu.png")
            {
                Resources["DosyaAdi"] = "dolu_kutu.png";
                this.Source = ImageSource.FromFile("dolu_kutu.png");
            }
            else if (val.ToString() == "bos_kutu.png")
            {
                Resources["DosyaAdi"] = "dolu_kutu.png";
                this.Source = ImageSource.FromFile("dolu_kutu.png");
            }
            else
            {
                // Any other stored value is reset to unchecked.
                Resources["DosyaAdi"] = "bos_kutu.png";
                this.Source = ImageSource.FromFile("bos_kutu.png");
            }
        }

        /// <summary>
        /// Returns false only for bos_kutu.png, and any other stored name counts as selected.
        /// </summary>
        public bool SecimDurumuKontrolEt()
        {
            if (Resources["DosyaAdi"].ToString().Equals("bos_kutu.png"))
                return false;
            else
                return true;

        }

    }
}
