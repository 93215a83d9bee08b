// Stand-in for the bar's servers (mobile API, calculation API, address service), so the app can be
// run without them. It serves the data in BaroVerisi.json; the calculations are in Hesaplama.cs.
// Run: dotnet run --project stubs/BaroApi --urls http://127.0.0.1:5080
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o =>
{
    o.SerializerOptions.PropertyNamingPolicy = null; // property names exactly as the app's entities
    o.SerializerOptions.PropertyNameCaseInsensitive = true;
    o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping; // Turkish letters as they are
});
var app = builder.Build();

var V = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "BaroVerisi.json")),
    documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
var tr = CultureInfo.GetCultureInfo("tr-TR");
var kilit = new object();                             // guards the in-memory changes below
var oturumlar = new Dictionary<string, JsonObject>(); // AUTH_TOKEN -> member record in V

// --- helpers ---
IEnumerable<JsonNode> L(string liste) => V[liste].AsArray();
JsonNode Bul(string liste, string alan, int? id) => L(liste).FirstOrDefault(x => (int?)x[alan] == id);
JsonArray Dizi(IEnumerable<JsonNode> x) => new(x.Select(n => n?.DeepClone()).ToArray());
JsonObject Kopya(JsonNode n, params string[] haric) { var o = n.DeepClone().AsObject(); foreach (var h in haric) o.Remove(h); return o; }
string Q(HttpRequest r, string k) => r.Query[k].ToString(); // values come unencoded; ASP.NET decodes what HttpClient escaped
int? QI(HttpRequest r, string k) => int.TryParse(Q(r, k), out var v) ? v : null; // empty = no value
bool QB(HttpRequest r, string k) => bool.TryParse(Q(r, k), out var v) && v;      // "True"/"False"
bool Esit(JsonNode alan, int? deger) => deger is null or 0 || (int?)alan == deger; // empty or 0 = no filter
bool Icerir(JsonNode alan, string aranan) => string.IsNullOrEmpty(aranan) || tr.CompareInfo.IndexOf((string)alan ?? "", aranan, CompareOptions.IgnoreCase) >= 0;
IEnumerable<JsonNode> Sayfa(IEnumerable<JsonNode> x, int? no, int? boyut) => no > 0 && boyut > 0 ? x.Skip((no.Value - 1) * boyut.Value).Take(boyut.Value) : x; // 0 = all
object Veri(HttpRequest r, IEnumerable<JsonNode> x) => new { Veri = Dizi(Sayfa(x, QI(r, "PAGENO"), QI(r, "PAGESIZE"))) }; // the {"Veri":[...]} page
IEnumerable<JsonNode> Yeniden(IEnumerable<JsonNode> x) => x.OrderByDescending(n => (DateTime)n["KAYIT_TARIHI"]);
object Sonuc(bool basari, string mesaj) => new { basariDurumu = basari, mesaj };
IResult JsonNull() => Results.Content("null", "application/json");
IResult Yetkisiz() => Results.Json(Sonuc(false, "Oturumunuz bulunamadı. Lütfen tekrar giriş yapınız."), statusCode: 401);
JsonObject Uye(HttpRequest r) { lock (kilit) return oturumlar.GetValueOrDefault(r.Headers["AUTH_TOKEN"].ToString()); }
async Task<JsonNode> Govde(HttpRequest r)
{
    try { return JsonNode.Parse(await new StreamReader(r.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }); }
    catch (JsonException) { return null; }
}
string S(JsonNode n, string k) => n?[k]?.ToString() ?? "";
JsonObject DosyaInfo(int id)
{
    var d = Bul("Dosyalar", "DOSYA_ID", id);
    var o = Kopya(d, "ICERIK");
    o["DOSYA_BOYUTU"] = Encoding.UTF8.GetByteCount((string)d["ICERIK"]);
    return o;
}
JsonArray Dosyalari(JsonNode kayit) => Dizi(kayit["DOSYALAR"].AsArray().Select(i => (JsonNode)DosyaInfo((int)i)));

var api = app.MapGroup("/api");

// --- address service ---
api.MapGet("/FM/UrlGetir", (HttpRequest r) => new { BasariDurumu = true, Data = $"{r.Scheme}://{r.Host}/api/", Mesaj = (string)null });
api.MapGet("/FM/HazirMesajKayitlar", () => new { Sonucs = Dizi(L("HazirMesajlar")) });

// --- mobile API: roll, preferences, photos ---
api.MapGet("/barotercihleri", (HttpRequest r) =>
{
    var t = L("BaroTercihleri").Where(x => Esit(x["BARO_ID"], QI(r, "BARO_ID"))).ToList();
    return new { ToplamKayitSayisi = t.Count, GenelToplam = 0m, Veri = Dizi(t), deger = false };
});

// Roll field hidden from guests when preference type Tur is "members only" (BARO_TERCIH_SECENEK_ID 2).
var levhaAlanlari = new (int Tur, string Alan)[] { (1, "CEP_TELEFONU"), (2, "RESIM"), (3, "AVUKAT_SICIL_NO"), (4, "IS_TELEFONU"), (5, "E_POSTA"), (6, "ADRES") };
api.MapGet("/MobilBaroLevhasi", (HttpRequest r) =>
{
    var sicil = QI(r, "BARO_SICIL_NO");
    var bulunan = L("Avukatlar").Where(a => Icerir(a["AD"], Q(r, "ADI")) && Icerir(a["SOYAD"], Q(r, "SOYADI"))
        && (sicil == null || (string)a["AVUKAT_SICIL_NO"] == sicil.ToString())
        && Esit(a["TIP"], QI(r, "sorgulamaTipi"))).ToList();
    var gizli = QB(r, "KULLANICI_GIRIS_YAPTI_MI") ? new HashSet<int>()
        : L("BaroTercihleri").Where(t => (int)t["BARO_TERCIH_SECENEK_ID"] == 2).Select(t => (int)t["BARO_TERCIH_TURU_ID"]).ToHashSet();
    var sayfa = Sayfa(bulunan, QI(r, "sayfaNo"), QI(r, "sayfaBasinaKayitSayisi")).Select(a =>
    {
        var o = Kopya(a);
        o["AD_SOYAD"] = $"{a["AD"]} {a["SOYAD"]}";
        foreach (var (tur, alan) in levhaAlanlari) if (gizli.Contains(tur)) o[alan] = null;
        return (JsonNode)o;
    }).ToList();
    return new { sonucList = Dizi(sayfa), basariDurumu = true, mesaj = bulunan.Count == 0 ? "Aradığınız kriterlere uygun kayıt bulunamadı." : null,
        bulunanSonucSayisi = sayfa.Count, toplamKayitSayisi = bulunan.Count };
});
api.MapGet("/MobilBaroKartResim/{id}", (HttpRequest r) =>
{
    var a = L("Avukatlar").FirstOrDefault(a => (string)a["TC_KIMLIK_NO"] == Q(r, "TC_KIMLIK_NO") && Esit(a["TIP"], QI(r, "AVUKAT_DURUM_ID")));
    return Results.Json((string)a?["RESIM"] ?? ""); // a JSON string: base64 JPEG, or "" when there is none
});

// --- mobile API: news, announcements, events, publications, files ---
api.MapGet("/MobilBilgilendirme", (HttpRequest r) => Veri(r, Yeniden(L("Bilgilendirmeler").Where(b => Esit(b["BILGILENDIRME_TURU_ID"], QI(r, "TIPI"))))));
api.MapGet("/MobilBilgilendirme/{id:int}", (int id) => Bul("Bilgilendirmeler", "BILGILENDIRME_ID", id) is { } b ? Results.Json(b.DeepClone()) : Results.NotFound());
api.MapGet("/MobilEskiHaberResimleri", (HttpRequest r) => Dizi(L("EskiHaberResimleri").Where(x => (int?)x["YENI_HABER_ID"] == QI(r, "HABER_ID"))));
api.MapGet("/MobilAnlasmaliKurumlar", (HttpRequest r) => new
{
    SonucList = Dizi(Sayfa(L("AnlasmaliKurumlar"), QI(r, "PAGENO"), QI(r, "PAGESIZE")).Select(k => (JsonNode)new JsonObject
    {
        ["KURUM_ADI"] = k["KURUM_ADI"].DeepClone(),
        ["ANLASMA_ACIKLAMA"] = $"{k["KURUM_ADI"]}: {k["ACIKLAMA"]}",
        ["MobilAvatarBase64"] = k["MobilAvatarBase64"].DeepClone()
    }))
});
api.MapGet("/MobilBaroMedya", (HttpRequest r) => Veri(r, Yeniden(L("BaroMedya").Where(m => Esit(m["BARO_MEDYA_TURU_ID"], QI(r, "BARO_MEDYA_TURU_ID"))))
    .Select(m => { var o = Kopya(m, "DOSYALAR"); o["BaroMedyaDosyalari"] = Dosyalari(m); return (JsonNode)o; })));
api.MapGet("/MobilBaroMedyaDosya", (HttpRequest r) => Bul("BaroMedya", "BARO_MEDYA_ID", QI(r, "BARO_MEDYA_ID")) is not { } m ? new JsonArray()
    : Dizi(m["DOSYALAR"].AsArray().Select(i =>
    {
        var o = DosyaInfo((int)i);
        o["DOSYA_UZANTI"] = o["UZANTI"].DeepClone();
        o["BARO_MEDYA_ID"] = m["BARO_MEDYA_ID"].DeepClone();
        o["BARO_ID"] = m["BARO_ID"].DeepClone();
        return (JsonNode)o;
    })));
api.MapGet("/MobilDosyaIndir", (HttpRequest r) => Bul("Dosyalar", "DOSYA_ID", QI(r, "KayitID")) is { } d
    ? Results.Json($"{r.Scheme}://{r.Host}/Dosyalar/{d["DOSYA_ID"]}/{Uri.EscapeDataString((string)d["DOSYA_ADI"])}") : Results.NotFound());
app.MapGet("/Dosyalar/{id:int}/{ad}", (int id, string ad) => Bul("Dosyalar", "DOSYA_ID", id) is { } d && (string)d["DOSYA_ADI"] == ad
    ? Results.Text((string)d["ICERIK"], (string)d["DOSYA_TIPI"] + "; charset=utf-8") : Results.NotFound());

// --- mobile API: committees, courts, information topics, legislation ---
api.MapGet("/MobilKomisyonlar", (HttpRequest r) => Veri(r, L("Komisyonlar")));
api.MapGet("/MobilKomisyonlar/{id:int}", (int id) => Bul("Komisyonlar", "KOMISYON_ID", id) is { } k ? Results.Json(k.DeepClone()) : JsonNull());
api.MapGet("/MobilMahkemeler", (HttpRequest r) => Veri(r, L("Mahkemeler").Where(m => Esit(m["MAHKEME_TUR_ID"], QI(r, "MAHKEME_TUR_ID")))));
api.MapGet("/MobilMahkemeTurleri", () => Dizi(L("MahkemeTurleri")));
api.MapGet("/MobilSabitBilgiTurleri", (HttpRequest r) => Veri(r, L("SabitBilgiTurleri")));
api.MapGet("/MobilSabitBilgi/{turId:int}", (int turId) =>
{
    if (Bul("SabitBilgiler", "SABIT_BILGI_TURU_ID", turId) is not { } s) return JsonNull(); // topic without a content record
    var o = Kopya(s);
    o["SABIT_BILGI_TUR_ADI"] = Bul("SabitBilgiTurleri", "SABIT_BILGI_TUR_ID", turId)?["SABIT_BILGI_TUR_ADI"]?.DeepClone();
    return Results.Json(o);
});
api.MapGet("/MobilMevzuat", (HttpRequest r) => Veri(r, L("Mevzuatlar")
    .Select(m => { var o = Kopya(m, "DOSYALAR"); o["MevzuatDosyalari"] = Dosyalari(m); return (JsonNode)o; })));

// --- mobile API: members (login, passwords, contacts, SMS) ---
api.MapPost("/MobilKullaniciGiris", async (HttpRequest r) =>
{
    var b = await Govde(r);
    lock (kilit)
    {
        var u = L("Kullanicilar").FirstOrDefault(u => (string)u["tcKimlikNo"] == S(b, "kullaniciAdi") && (string)u["Sifre"] == S(b, "sifre"));
        if (u == null) return Sonuc(false, "T.C. kimlik numarası veya şifre hatalı.");
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        oturumlar[token] = u.AsObject();
        var o = Kopya(u, "Sifre", "Rehber");
        o["basariDurumu"] = true;
        o["mesaj"] = "Giriş başarılı.";
        o["token"] = token;
        return o;
    }
});
api.MapPost("/MobilSifremiUnuttum", async (HttpRequest r) =>
{
    var b = await Govde(r);
    lock (kilit)
    {
        var u = L("Kullanicilar").FirstOrDefault(u => (string)u["tcKimlikNo"] == S(b, "tcKimlikNo") && (string)u["CepTelefon"] == S(b, "phonenumber"));
        if (u == null) return Sonuc(false, "Girilen T.C. kimlik numarası ve cep telefonu ile eşleşen bir üye bulunamadı.");
        var yeni = RandomNumberGenerator.GetString("ABCDEFGHJKLMNPRSTUVYZabcdefghjkmnprstuvyz23456789", 8);
        u["Sifre"] = yeni;
        Console.WriteLine($"SMS to {u["CepTelefon"]}: Baro mobil uygulaması yeni şifreniz: {yeni}"); // the SMS stand-in
        return Sonuc(true, "Yeni şifreniz cep telefonunuza SMS olarak gönderildi.");
    }
});
api.MapPost("/MobilSifreGuncelle", async (HttpRequest r) =>
{
    var uye = Uye(r);
    if (uye == null) return Yetkisiz();
    var b = await Govde(r);
    lock (kilit)
    {
        if ((string)uye["Sifre"] != S(b, "MEVCUT_SIFRE")) return Results.Json(Sonuc(false, "Mevcut şifreniz hatalı."));
        if (S(b, "YENI_SIFRE") == "") return Results.Json(Sonuc(false, "Yeni şifre boş olamaz."));
        uye["Sifre"] = S(b, "YENI_SIFRE");
    }
    return Results.Json(Sonuc(true, "Şifreniz başarıyla güncellendi."));
});
api.MapGet("/Rehberim", (HttpRequest r) =>
{
    var uye = Uye(r);
    if (uye == null) return Yetkisiz();
    lock (kilit)
        return Results.Json(Dizi(Sayfa(uye["Rehber"].AsArray().Where(k => Icerir(k["AD_SOYAD"], Q(r, "AD"))), QI(r, "SayfaNo"), QI(r, "SayfaBasinaKayitSayisi"))
            .Select(k => { var o = Kopya(k); o["BARO_ID"] = uye["BaroID"].DeepClone(); o["KULLANICI_ID"] = uye["KullaniciID"].DeepClone(); return (JsonNode)o; })));
});
api.MapPost("/Rehberim", async (HttpRequest r) =>
{
    var uye = Uye(r);
    if (uye == null) return Yetkisiz();
    var b = await Govde(r);
    string ad = S(b, "AD_SOYAD").Trim(), tel = S(b, "TELEFON").Trim();
    if (ad == "" || tel == "") return Results.Json(Sonuc(false, "Ad soyad ve telefon numarası girilmelidir."));
    lock (kilit)
    {
        var rehber = uye["Rehber"].AsArray();
        if (rehber.Any(k => (string)k["TELEFON"] == tel)) return Results.Json(Sonuc(false, "Bu telefon numarası rehberinizde zaten kayıtlı."));
        var id = (L("Kullanicilar").SelectMany(u => u["Rehber"].AsArray()).Max(k => (int?)k["KULLANICI_REHBER_ID"]) ?? 0) + 1;
        rehber.Add(new JsonObject { ["KULLANICI_REHBER_ID"] = id, ["AD_SOYAD"] = ad, ["TELEFON"] = tel, ["KAYIT_TARIHI"] = DateTime.Now.ToString("s") });
        return Results.Json(new { basariDurumu = true, mesaj = "Kişi rehberinize eklendi.", returnKayitNo = id.ToString() });
    }
});
api.MapPost("/MobilHizliSmsGonder", async (HttpRequest r) =>
{
    var uye = Uye(r);
    if (uye == null) return Yetkisiz();
    var b = await Govde(r);
    var metin = S(b, "SMS_METIN");
    var alicilar = (b?["KisiListesi"] as JsonArray ?? new JsonArray()).Select(k => S(k, "TELEFON")).Where(t => t != "").ToList();
    if (metin == "" || alicilar.Count == 0) return Results.Json(new { basariDurumu = false, mesaj = "Mesaj metni ve en az bir alıcı girilmelidir.", SMS_ADET = 0 });
    foreach (var t in alicilar) Console.WriteLine($"SMS to {t}: {metin}"); // the SMS stand-in
    return Results.Json(new { basariDurumu = true, mesaj = $"{alicilar.Count} kişiye SMS gönderildi.", SMS_ADET = alicilar.Count });
});

// --- calculation API ---
api.MapGet("/Faiz", (HttpRequest r) => Dizi(Sayfa(L("Faizler").Where(f => (bool)f["OZEL_FAIZ"] == QB(r, "OZEL_FAIZ") && Icerir(f["FAIZ_ADI"], Q(r, "FAIZ_ADI"))),
        QB(r, "Sayfalansin") ? QI(r, "SayfaNo") : 0, QI(r, "SayfaBasinaKayitSayisi"))
    .Select(f => { var o = Kopya(f, "Donemler"); o["KULLANICI_ID"] = 0; o["basariDurumu"] = true; return (JsonNode)o; })));
api.MapPost("/Hesaplama", async (HttpRequest r) => Hesaplama.Yap(await Govde(r), V));

app.Run();
