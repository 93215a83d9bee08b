using System.Collections.ObjectModel;
using System.Linq;
using BaroApp.Entities;

namespace BaroApp.Managers
{
    /// <summary>
    /// The contact list grouped by the first letter of the name, for a grouped list with an
    /// index. It starts loading when it is created.
    /// </summary>
    public class RehberViewModel
    {
        public ObservableCollection<RehberGrubu> rehberGruplari { get; } = new ObservableCollection<RehberGrubu>();

        public RehberViewModel()
        {
            RehberGetir();
        }

        async void RehberGetir()
        {
            var kisiler = await RehberManager.RehberListesiGetir(new RehberAramaInfo { SayfaNo = 1, SayfaBasinaKayitSayisi = 10000 });
            foreach (var grup in kisiler.Where(k => !string.IsNullOrEmpty(k.AD_SOYAD)).GroupBy(k => k.AD_SOYAD.Substring(0, 1).ToUpper()).OrderBy(g => g.Key))
            {
                var rehberGrubu = new RehberGrubu { UzunAdi = grup.Key, KisaAdi = grup.Key };
                foreach (var kisi in grup)
                {
                    rehberGrubu.Add(new RehberKisi { Adi = kisi.AD_SOYAD });
                }
                rehberGruplari.Add(rehberGrubu);
            }
        }
    }

    public class RehberGrubu : ObservableCollection<RehberKisi>
    {
        public string UzunAdi { get; set; }
        public string KisaAdi { get; set; }
    }

    public class RehberKisi
    {
        public string Adi { get; set; }
    }
}
