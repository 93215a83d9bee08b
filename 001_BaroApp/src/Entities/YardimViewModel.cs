/*
 * Holds the help screen's question-and-answer list and expands entries one at a time, like an
 * accordion. AcKapatYardim records the open entry in eskiYardimInfo, closes it when another is
 * picked, and toggles it when it is picked again. YardimListesiGuncelle then removes the changed
 * item and reinserts it at the same index, so the ObservableCollection raises change events for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BaroApp.Entities
{
    public class YardimViewModel
    {
        /// <summary>
        /// The entry currently expanded, or null when none is.
        /// </summary>
        YardimInfo eskiYardimInfo { get; set; }

        public ObservableCollection<YardimInfo> yardimListesi { get; set; }

        public YardimViewModel()
        {
            yardimListesi = new ObservableCollection<YardimInfo>
            {
                new YardimInfo
                {
                    YARDIM_ID = 1,
                    YARDIM_SORUSU = "UHAP'a nasıl giriş yapabilirim?",
                    YARDIM_CEVAP = "Ayarlar menüsünde kullanıcı girişi seçimini yaparak UHAP'a giriş yapabilirsiniz.",
                    AC_KAPAT_IKON = "gri_ok.png"
                },
                new YardimInfo
                {
                    YARDIM_ID = 7,
                    YARDIM_SORUSU = "OCAS'a nasıl giriş yapabilirim?",
                    YARDIM_CEVAP = "www.ocas.com.tr adresini ziyaret ederek veya aynı linkten indirebileceğiniz mobil uygulamalar ile indirebilirsiniz.",
                    AC_KAPAT_IKON = "gri_ok.png"
                },
            };
        }

        public void AcKapatYardim(YardimInfo yardimInfo)
        {
            // Picking the open entry again collapses it and clears the record, so the next pick
            // opens an entry fresh.
            if (yardimInfo == eskiYardimInfo)
            {
                yardimInfo.IsVisible = !yardimInfo.IsVisible; ;
                // Swaps the arrow icon between gri_ok_asagi.png and gri_ok.png.
                yardimInfo.AC_KAPAT_IKON = yardimInfo.AC_KAPAT_IKON.Equals("gri_ok_asagi.png") ? "gri_ok.png" : "gri_ok_asagi.png";
                YardimListesiGuncelle(yardimInfo);
                eskiYardimInfo = null;
                return;
            }
            else
            {
                // A different entry was open, so it is closed and its arrow reset before the new
                // one opens.
                if (eskiYardimInfo != null)
                {
                    eskiYardimInfo.AC_KAPAT_IKON = "gri_ok.png";
                    eskiYardimInfo.IsVisible = false;
                    YardimListesiGuncelle(eskiYardimInfo);
                    eskiYardimInfo = null;
                }

            }
            yardimInfo.IsVisible = true;
            yardimInfo.AC_KAPAT_IKON = "gri_ok_asagi.png";
            eskiYardimInfo = yardimInfo;
            YardimListesiGuncelle(yardimInfo);
        }

        /// <summary>
        /// Removing and inserting at the same index makes bound lists redraw the item. IndexOf must
        /// run before Remove. An item missing from the list gives -1, and Insert then throws.
        /// </summary>
        public void YardimListesiGuncelle(YardimInfo sssInfo)
        {
            var sssIndex = yardimListesi.IndexOf(sssInfo);
            yardimListesi.Remove(sssInfo);
            yardimListesi.Insert(sssIndex, sssInfo);
        }

    }
}
