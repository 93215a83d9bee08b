// Stand-in for the bar's servers (calculation API): the calculations behind POST /api/Hesaplama.
// The body's HesaplamaTipi chooses one; the numbers come from the body and the tariffs in BaroVerisi.json.
using System.Globalization;
using System.Text.Json.Nodes;

static class Hesaplama
{
    static decimal D(JsonNode n) => decimal.TryParse(n?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ? x : 0;
    static int I(JsonNode n) => (int)D(n);
    static bool B(JsonNode n) => bool.TryParse(n?.ToString(), out var v) && v;
    static decimal Yuvarla(decimal x) => Math.Round(x, 2, MidpointRounding.AwayFromZero);
    static object Hata(string mesaj) => new { basariDurumu = false, mesaj, Hata = true };
    static object Tamam(decimal deger) => new { basariDurumu = true, mesaj = "Hesaplama yapıldı.", GeriDonusDeger = deger, Hata = false };

    public static object Yap(JsonNode b, JsonObject v) => I(b?["HesaplamaTipi"]) switch
    {
        1 => Vekalet(b, v["VekaletTarifesi"]),
        2 => Faiz(b, v["Faizler"].AsArray()),
        4 => Makbuz(b, v["MakbuzOranlari"]),
        5 => DavaHarci(b, v["DavaTarifesi"]),
        _ => Hata("Bu hesaplama tipi desteklenmiyor."),
    };

    // Attorney fee: each band's percentage applies to the part of TakipTutari inside that band
    // (UST_SINIR null = no upper limit); the fee is at least ASGARI_UCRET.
    static object Vekalet(JsonNode b, JsonNode t)
    {
        var tutar = D(b["TakipTutari"]);
        if (tutar <= 0) return Hata("Takip tutarı sıfırdan büyük olmalıdır.");
        decimal alt = 0, ucret = 0;
        foreach (var d in t["Dilimler"].AsArray())
        {
            var ust = d["UST_SINIR"] == null ? decimal.MaxValue : D(d["UST_SINIR"]);
            if (tutar > alt) ucret += (Math.Min(tutar, ust) - alt) * D(d["YUZDE"]) / 100;
            alt = ust;
        }
        return Tamam(Yuvarla(Math.Max(ucret, D(t["ASGARI_UCRET"]))));
    }

    // The app formats dates as "MM/dd/yyyy"; on a Turkish device the "/" becomes ".".
    static bool Tarih(JsonNode n, out DateTime t) =>
        DateTime.TryParseExact(n?.ToString(), new[] { "M/d/yyyy", "M.d.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out t);

    // Simple interest: ASIL_ALACAK × yearly rate/100 × days/365, summed over the rate periods that
    // the days from the start (inclusive) to the end (exclusive) fall in.
    static object Faiz(JsonNode b, JsonArray faizler)
    {
        if (!Tarih(b["FAIZ_BASLANGIC_TARIHI"], out var bas) || !Tarih(b["FAIZ_BITIS_TARIHI"], out var bit))
            return Hata("Başlangıç ve bitiş tarihleri geçerli değil.");
        if (bit < bas) return Hata("Bitiş tarihi başlangıç tarihinden önce olamaz.");
        var faiz = faizler.FirstOrDefault(f => (int)f["FAIZ_ID"] == I(b["FAIZ_ID"]));
        if (faiz == null) return Hata("Seçilen faiz türü bulunamadı.");
        var donemler = faiz["Donemler"].AsArray()
            .Select(d => (Bas: DateTime.Parse((string)d["BASLANGIC"], CultureInfo.InvariantCulture), Oran: D(d["YILLIK_ORAN"])))
            .OrderBy(d => d.Bas).ToList();
        if (bas < donemler[0].Bas) return Hata("Başlangıç tarihi için tanımlı faiz oranı yok.");
        decimal asil = D(b["ASIL_ALACAK"]), toplam = 0;
        for (int i = 0; i < donemler.Count; i++)
        {
            var ilk = donemler[i].Bas > bas ? donemler[i].Bas : bas;
            var son = i + 1 < donemler.Count && donemler[i + 1].Bas < bit ? donemler[i + 1].Bas : bit;
            var gun = (son - ilk).Days;
            if (gun > 0) toplam += asil * donemler[i].Oran / 100 * gun / 365;
        }
        return Tamam(Yuvarla(toplam));
    }

    // Self-employment receipt: the gross fee is worked back out of UCRET by what it already contains
    // (HESAP_ARAC_TIPI); a legal-entity payer (TUZEL) withholds stopaj, an individual (GERCEK) does not.
    static object Makbuz(JsonNode b, JsonNode o)
    {
        decimal ucret = D(b["UCRET"]), s = D(o["STOPAJ_YUZDE"]) / 100, k = D(o["KDV_YUZDE"]) / 100;
        if (ucret <= 0) return Hata("Ücret sıfırdan büyük olmalıdır.");
        decimal? brut = I(b["HESAP_ARAC_TIPI"]) switch
        {
            1 => ucret / (1 + k),     // KDV and stopaj included: UCRET = gross + KDV
            2 => ucret / (1 - s),     // both excluded: UCRET = net after stopaj
            3 => ucret / (1 - s + k), // KDV included, stopaj excluded: UCRET = net + KDV
            4 => ucret,               // KDV excluded, stopaj included: UCRET = gross
            _ => null
        };
        if (brut == null) return Hata("Geçerli bir hesap tipi seçiniz.");
        decimal g = Yuvarla(brut.Value), stopaj = Yuvarla(g * s), kdv = Yuvarla(g * k);
        return new
        {
            basariDurumu = true, mesaj = "Hesaplama yapıldı.",
            TUZEL_BRUT = g, TUZEL_STOPAJ = stopaj, TUZEL_ALINAN_NET_UCRET = g - stopaj, TUZEL_BRUT_KDV = kdv, TUZEL_TOPLAM_ALINAN = g - stopaj + kdv,
            GERCEK_BRUT = g, GERCEK_STOPAJ = 0m, GERCEK_ALINAN_NET_UCRET = g, GERCEK_BRUT_KDV = kdv, GERCEK_TOPLAM_ALINAN = g + kdv
        };
    }

    // Court fees and expense advance. MAHKEME_ID is the app's court picker index into the tariff's
    // Mahkemeler; TANIK_SAYISI -1 (unknown) counts as BELIRSIZ_TANIK_SAYISI witnesses.
    static object DavaHarci(JsonNode b, JsonNode t)
    {
        var deger = D(b["DAVA_DEGERI"]);
        var m = I(b["MAHKEME_ID"]);
        var mahkemeler = t["Mahkemeler"].AsArray();
        if (m < 0 || m >= mahkemeler.Count) return Hata("Geçerli bir mahkeme seçiniz.");
        if (deger <= 0) return Hata("Dava değeri sıfırdan büyük olmalıdır.");
        var tanik = I(b["TANIK_SAYISI"]);
        if (tanik == -1) tanik = I(t["BELIRSIZ_TANIK_SAYISI"]);
        decimal basvuru = D(mahkemeler[m]["BASVURU_HARCI"]),
            pesin = B(b["MAKTU_HARC"]) ? D(t["MAKTU_HARC"]) : Yuvarla(deger * D(t["NISPI_HARC_BINDE"]) / 1000 * D(t["PESIN_ALINAN_KISIM"])),
            vekalet = I(b["AVUKAT_SAYISI"]) * D(t["VEKALET_SURET_HARCI"]),
            dosya = D(t["DOSYA_GIDERI"]),
            kesif = B(b["KESIF"]) ? D(t["KESIF_GIDERI"]) : 0,
            tanikGideri = tanik * D(t["TANIK_UCRETI"]),
            tebligat = I(b["TARAF_SAYISI"]) * I(t["TARAF_BASINA_TEBLIGAT"]) * D(t["TEBLIGAT_UCRETI"]),
            bilirkisi = I(b["BILIRKISI_SAYISI"]) * D(t["BILIRKISI_UCRETI"]),
            diger = D(t["DIGER_ISLER"]),
            harc = basvuru + pesin + vekalet,
            gider = dosya + kesif + tanikGideri + tebligat + bilirkisi + diger;
        return new
        {
            basariDurumu = true, mesaj = "Hesaplama yapıldı.", DAVA_DEGERI = deger, MAHKEME_ADI = (string)mahkemeler[m]["MAHKEME_ADI"],
            BASVURU_HARCI = basvuru, PESIN_HARC = pesin, VEKALET_SURET_HARCI = vekalet, DOSYA_GIDERI = dosya, KESIF_GIDERI = kesif,
            TANIK_GIDERI = tanikGideri, TEBLIGAT_GIDERI = tebligat, BILIR_KISI_UCRETI = bilirkisi, DIGER_IS = diger,
            TOPLAM_HARC = harc, TOPLAM_GIDER = gider, TOPLAM_DAVA_HARCI = harc + gider
        };
    }
}
