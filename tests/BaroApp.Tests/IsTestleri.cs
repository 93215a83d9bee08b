/*
 * Drives the whole app end to end through a Telefon, which starts it against the shared server
 * fixture and takes text commands. A command is "tap" followed by a label, image name or symbol,
 * "set" followed by a field name and its value, or "back". Each Komut returns the drawn screen as
 * text, and the tests search that text for titles, list rows and popup messages; list rows start
 * with "- " and their cells are joined by " | ". Every test opens its own phone in a using block
 * so the phone is disposed at the end, and one test starts a second phone on the first one's
 * device folder. Money fields treat the last two typed digits as kuruş.
 */
using System.Linq;
using System.Net.Http;
using Xunit;

namespace BaroApp.Tests
{
    /// <summary>
    /// Every job of the app, run as a user runs it: the app started through its launcher
    /// activity against the servers' stand-in, driven by taps and typing on its screen.
    /// </summary>
    [Collection("Sunucu")]
    public class IsTestleri
    {
        /// <summary>
        /// The shared server fixture; its Adres is used to build the addresses the app is expected
        /// to show and open.
        /// </summary>
        readonly Sunucu sunucu;

        public IsTestleri(Sunucu sunucu)
        {
            this.sunucu = sunucu;
        }

        /// <summary>
        /// Passing a device folder starts the app on it again, so anything an earlier phone stored
        /// there is read back; without a folder, the choice is left to Telefon.
        /// </summary>
        Telefon Ac(string cihazDizini = null) => new Telefon(sunucu, cihazDizini);

        /// <summary>
        /// Opens the login page with the Add button, types the identity number and password, and
        /// taps Giriş. It asserts nothing, so the caller checks the result.
        /// </summary>
        static void GirisYap(Telefon telefon, string tcKimlikNo, string sifre)
        {
            telefon.Komut("tap Add");
            telefon.Komut("set entryTcKimlikNo " + tcKimlikNo);
            telefon.Komut("set entrySifre " + sifre);
            telefon.Komut("tap Giriş");
        }

        [Fact]
        public void Baslangic_MenuOnDortOgeyiVeAnasayfaHaberleriniGosterir()
        {
            using (var telefon = Ac())
            {
                Assert.Contains("== Ornekkent Barosu ==", telefon.Ekran);
                // The image addresses are built on the address the address service handed out.
                Assert.Contains("- Adli Yıl Açılış Töreni Yapıldı | 02/09/2024 | <" + sunucu.Adres + "img/haberler/3.jpg>", telefon.Ekran);
                // The ≡ button opens the menu. Each item row starts with "- <" for its icon, and
                // the text after the last "| " is the item's title.
                var menu = telefon.Komut("tap ≡").Split('\n').Where(s => s.StartsWith("- <")).Select(s => s.Substring(s.LastIndexOf("| ") + 2));
                // Equal compares in order, so these fourteen titles must appear exactly in this
                // sequence.
                Assert.Equal(new[] { "Anasayfa", "Baro", "Komisyonlar", "Baro Levhası", "Adliye Yerleşim Planı", "Haberler", "Duyurular", "Etkinlikler", "Hesaplama Araçları", "Anlaşmalı Kurumlar", "Mevzuat", "Yayınlar", "Ayarlar", "Yardım" }, menu);
            }
        }

        [Fact]
        public void AnasayfaHaberi_DokununcaDetayiAcilir()
        {
            using (var telefon = Ac())
            {
                // Tapping a headline on the home page opens its detail, which shows the date and
                // the start of the body.
                var ekran = telefon.Komut("tap Baromuz Yeni Hizmet Binasına Taşındı");
                Assert.Contains("10/03/2024", ekran);
                Assert.Contains("Baromuz 1 Mart itibarıyla", ekran);
            }
        }

        [Fact]
        public void AnasayfaDuyuruVeEtkinlikSekmeleri_DetaylariAcilir()
        {
            using (var telefon = Ac())
            {
                // The announcement tab shows each row's day and month name as separate cells.
                var duyurular = telefon.Komut("tap DUYURULAR");
                Assert.Contains("- Aidat Ödemeleri Hakkında | 01 | Nisan", duyurular);
                Assert.Contains("30 Haziran", telefon.Komut("tap Aidat Ödemeleri Hakkında"));
                // The green cross image closes the open announcement, so the event tab can be
                // reached.
                telefon.Komut("tap yesil_carpi.png");
                // The event tab lists only events still ahead, such as the one in 2030. Tamamlanan
                // switches to past ones, such as the one in 2020, so each list lacks the other's
                // event.
                var yaklasan = telefon.Komut("tap ETKİNLİKLER");
                Assert.Contains("Geleneksel Baro Yaz Şenliği | 15/06/2030", yaklasan);
                Assert.DoesNotContain("Hukuk ve Teknoloji Paneli", yaklasan);
                var tamamlanan = telefon.Komut("tap Tamamlanan");
                Assert.Contains("Hukuk ve Teknoloji Paneli | 15/02/2020", tamamlanan);
                Assert.DoesNotContain("Geleneksel Baro Yaz Şenliği", tamamlanan);
                Assert.Contains("Panel konferans salonumuzda yapıldı.", telefon.Komut("tap Hukuk ve Teknoloji Paneli"));
            }
        }

        [Fact]
        public void BaroKonulari_IcerikVeyaIcerikYokUyarisiGosterir()
        {
            using (var telefon = Ac())
            {
                var konular = telefon.Komut("tap Baro");
                Assert.Contains("- Tarihçe", konular);
                // Seven topics are listed, counted as the lines that start with "- ".
                Assert.Equal(7, konular.Split('\n').Count(s => s.StartsWith("- ")));
                Assert.Contains("Baromuz 1920 yılında kurulmuştur.", telefon.Komut("tap Tarihçe"));
                telefon.Komut("back");
                // A topic with no stored content shows the no-content message instead of an empty
                // page.
                Assert.Contains("İçerik kaydı bulunamamıştır.", telefon.Komut("tap Denetleme Kurulu"));
            }
        }

        [Fact]
        public void Komisyonlar_TanitimGosterir()
        {
            using (var telefon = Ac())
            {
                Assert.Contains("- Staj Eğitim Merkezi", telefon.Komut("tap Komisyonlar"));
                // A commission opens with its name as the page title, followed by its introduction
                // text.
                var ekran = telefon.Komut("tap İnsan Hakları Merkezi");
                Assert.Contains("== İnsan Hakları Merkezi ==", ekran);
                Assert.Contains("İnsan hakları ihlallerine karşı hukuki destek sağlar.", ekran);
            }
        }

        [Fact]
        public void AvukatSorgulama_UyeOlmayanaUyeAlanlariniGizler()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Baro Levhası");
                // With every field empty, Sorgula refuses to search and asks for at least one
                // field to be filled.
                Assert.Contains("Sorgulama yapabilmek için en az 1 alan doldurunuz!", telefon.Komut("tap Sorgula"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryAdi Ahmet");
                var ekran = telefon.Komut("tap Sorgula");
                // Without a login, the mobile number and e-mail cells show a prompt to log in,
                // while the sicil number, work phone and address are shown.
                Assert.Contains("- Ahmet Yılmaz | <foto_gor.png> | <telefon.png> | <mail_1.png> | Sicil No: | 1001 | Gsm: | Cep telefonu bilgisi için üye girişi yapınız. | İş Telefonu: | 02122223344 | E-mail: | E posta bilgisi için üye girişi yapınız. | Adres: | Cumhuriyet Cad. No:10 Kat:3 Şişli / İstanbul", ekran);
                Assert.DoesNotContain("İsmail", ekran);
                // For a guest, the photo, call and SMS icons each answer with a login warning
                // instead of acting.
                Assert.Contains("Avukat resmi görüntüleyebilmek için kullanıcı girişi yapmanız gerekmektedir.", telefon.Komut("tap foto_gor.png"));
                telefon.Komut("tap Kapat");
                Assert.Contains("Arama Yapmak için kullanıcı girişi yapmalısınız.", telefon.Komut("tap telefon.png"));
                telefon.Komut("tap Tamam");
                Assert.Contains("Sms Göndermek için kullanıcı girişi yapmalısınız.", telefon.Komut("tap mail_1.png"));
                telefon.Komut("tap Tamam");
                // Clearing the name and searching by the baro field alone finds a different
                // member.
                telefon.Komut("set entryAdi ");
                telefon.Komut("set entryBaro 1003");
                Assert.Contains("- İsmail Çelik", telefon.Komut("tap Sorgula"));
                // 99999999999 is above Int32.MaxValue (2147483647), so the conversion fails and
                // its exception message is drawn under the error icon.
                telefon.Komut("set entryBaro 99999999999");
                Assert.Contains("<carpi.png>\nValue was either too large or too small for an Int32.", telefon.Komut("tap Sorgula"));
            }
        }

        [Fact]
        public void AvukatSorgulama_UyeFotografAramaVeSmsYapar()
        {
            using (var telefon = Ac())
            {
                // After login, the same row carries the mobile number and the e-mail address.
                GirisYap(telefon, "11111111110", "Baro1234");
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("set entryAdi Ahmet");
                var ekran = telefon.Komut("tap Sorgula");
                Assert.Contains("Gsm: | 05321112233 | İş Telefonu: | 02122223344 | E-mail: | ahmet.yilmaz@ornekbaro.org.tr", ekran);
                // The photo popup shows the image data above the member's name.
                Assert.Contains("<image data>\nAhmet Yılmaz", telefon.Komut("tap foto_gor.png"));
                telefon.Komut("tap Kapat");
                Assert.Contains("[phone] call 05321112233", telefon.Komut("tap telefon.png"));
                var mesaj = telefon.Komut("tap mail_1.png");
                Assert.Contains("== Mesaj Gönder ==\n<phone.png>\n05321112233", mesaj);
                // Sending an empty message is refused. Choosing a ready message from the picker
                // fills the message field with it, and sending then prints the SMS with the number
                // and text.
                Assert.Contains("Mesaj alanı boş geçilemez.", telefon.Komut("tap Mesaj Gönder"));
                telefon.Komut("tap Tamam");
                Assert.Contains("Vekaletname için kimliğinizle büromuza uğrayınız.", telefon.Komut("tap Hazır Mesaj Seçiniz"));
                Assert.Contains("[rallavioEntryMesaj] Vekaletname için kimliğinizle büromuza uğrayınız.", telefon.Komut("tap Vekaletname için kimliğinizle büromuza uğrayınız."));
                Assert.Contains("[phone] sms to 05321112233: Vekaletname için kimliğinizle büromuza uğrayınız.", telefon.Komut("tap Mesaj Gönder"));
                telefon.Komut("back");
                // A member with no mobile number on record gets a message instead of a call.
                telefon.Komut("set entryAdi İsmail");
                telefon.Komut("tap Sorgula");
                Assert.Contains("Kayıtlı cep telefon numarası bulunmamaktadır.", telefon.Komut("tap telefon.png"));
            }
        }

        [Fact]
        public void StajyerSorgulama_SadeceStajyerleriBulur()
        {
            using (var telefon = Ac())
            {
                GirisYap(telefon, "11111111110", "Baro1234");
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("tap Stajyer Sorgula");
                // Typing "Ali_" leaves the intern name field empty, so only its placeholder is
                // drawn.
                Assert.Contains("[entryAdi]  (Stajyer Adı)", telefon.Komut("set entryAdi Ali_"));
                // The same Int32 overflow as in the lawyer search is shown for the intern search.
                telefon.Komut("set entryBaro 99999999999");
                Assert.Contains("<carpi.png>\nValue was either too large or too small for an Int32.", telefon.Komut("tap Sorgula"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryBaro ");
                // A one-letter surname search brings interns only, so a lawyer whose surname also
                // contains "a" is not listed.
                telefon.Komut("set entrySoyadi a");
                var ekran = telefon.Komut("tap Sorgula");
                Assert.Contains("- Zeynep Kaya | <foto_gor.png> | <telefon.png> | <mail_1.png> | Sicil No: | 5001 | Gsm: | 05441112233", ekran);
                Assert.DoesNotContain("Ahmet Yılmaz", ekran);
                // The intern's photo, call and message actions work as they do for members.
                Assert.Contains("<image data>\nZeynep Kaya", telefon.Komut("tap foto_gor.png"));
                telefon.Komut("tap Kapat");
                Assert.Contains("[phone] call 05441112233", telefon.Komut("tap telefon.png"));
                Assert.Contains("== Mesaj Gönder ==\n<phone.png>\n05441112233", telefon.Komut("tap mail_1.png"));
            }
        }

        [Fact]
        public void CevrimdisiAcilis_SonrakiSorguHatasiYuklemeyiKapatir()
        {
            using (var kapali = new Sunucu(false))
            using (var telefon = new Telefon(kapali))
            {
                // Offline at start: no service address and no privacy preferences are loaded.
                for (int k = 0; k < 5 && telefon.Ekran.TrimStart().StartsWith("== (popup) =="); k++)
                    telefon.Komut("tap Tamam");
                // The server is started only at this point. The app does not reload what it missed
                // at start, so each query below still ends in a popup.
                kapali.Baslat();
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("set entryAdi Ahmet");
                Assert.StartsWith("== (popup) ==", telefon.Komut("tap Sorgula").TrimStart());
                // Closing the error popup must leave no loading indicator on screen, in both the
                // lawyer search and the intern search.
                Assert.DoesNotContain("(loading...)", telefon.Komut("tap Tamam"));
                telefon.Komut("tap Stajyer Sorgula");
                telefon.Komut("set entryAdi Zeynep");
                Assert.StartsWith("== (popup) ==", telefon.Komut("tap Sorgula").TrimStart());
                Assert.DoesNotContain("(loading...)", telefon.Komut("tap Tamam"));
            }
        }

        [Fact]
        public void AdliyeYerlesimPlani_MahkemeleriTurlerineGoreGruplar()
        {
            using (var telefon = Ac())
            {
                var ekran = telefon.Komut("tap Adliye Yerleşim Planı");
                // Courts are grouped under "# " headings by type, and each row gives the court
                // name followed by two location cells.
                Assert.Contains("# Ceza Mahkemeleri\n- 2. Ağır Ceza Mahkemesi | B | 4\n- 5. Asliye Ceza Mahkemesi | B | 3\n# İcra Daireleri\n- 12. İcra Dairesi | C | Zemin", ekran);
            }
        }

        [Fact]
        public void HaberlerDuyurularEtkinlikler_MenuSayfalariDetayAcar()
        {
            using (var telefon = Ac())
            {
                // The menu's news, announcement and event pages list their items and open their
                // details as the home page tabs do; back is used once to leave an announcement
                // detail.
                Assert.Contains("- Meslek İçi Eğitim Seminerleri Başladı | 02/05/2024", telefon.Komut("tap Haberler"));
                Assert.Contains("Yeni adli yıl, adliye önünde düzenlenen törenle açıldı.", telefon.Komut("tap Adli Yıl Açılış Töreni Yapıldı"));
                Assert.Contains("- Baro Kartı Yenileme Duyurusu | 15 | Temmuz", telefon.Komut("tap Duyurular"));
                Assert.Contains("baro sekreterliğine yapılmalıdır", telefon.Komut("tap Baro Kartı Yenileme Duyurusu"));
                telefon.Komut("back");
                var etkinlikler = telefon.Komut("tap Etkinlikler");
                Assert.Contains("- Geleneksel Baro Yaz Şenliği | 15/06/2030", etkinlikler);
                Assert.Contains("- Hukuk ve Teknoloji Paneli | 15/02/2020", telefon.Komut("tap Tamamlanan"));
            }
        }

        [Fact]
        public void SerbestMeslekMakbuzu_TuzelVeGercekKisiTutarlari()
        {
            using (var telefon = Ac())
            {
                // The receipt tool is the first one under Hesaplama Araçları. A type must be
                // chosen before the amount is checked, so an amount alone is refused with the type
                // warning.
                telefon.Komut("tap Hesaplama Araçları");
                telefon.Komut("set entryUcret 118000");
                Assert.Contains("Lütfen Hesap Araç Tipini Seçiniz", telefon.Komut("tap Hesapla"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryAracTipi KDV ve Stopaj Dahil");
                // Clearing the amount draws 0,00 TL, and Hesapla rejects that as not above zero.
                Assert.Contains("[entryUcret] 0,00 TL", telefon.Komut("set entryUcret "));
                Assert.Contains("Ücret sıfırdan büyük olmalıdır.", telefon.Komut("tap Hesapla"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryUcret 118000");
                // Both receipts come from one Hesapla. For the legal person the net is 1000 − 200
                // = 800 and the total is 800 + 180 = 980.
                var ekran = telefon.Komut("tap Hesapla");
                // 1.180 TL with KDV and stopaj included: gross 1.000, stopaj 200, KDV 180.
                Assert.Contains("Tüzel kişi\nBrüt (KDV Hariç)\n1000 TL\nStopaj %20\n200,0 TL\nAlınan Net Ücret\n800,0 TL\nBrüt Üzerinden %18 KDV\n180,00 TL\nToplam Alınan\n980,00 TL", ekran);
                // The natural person pays no stopaj here, so the net stays 1000 and the total is
                // 1000 + 180 = 1180.
                Assert.Contains("Gerçek kişi\nBrüt (KDV Hariç)\n1000 TL\nStopaj %20\n0 TL\nAlınan Net Ücret\n1000 TL\nBrüt Üzerinden %18 KDV\n180,00 TL\nToplam Alınan\n1180,00 TL", ekran);
            }
        }

        [Fact]
        public void FaizHesabi_DonemOranlariylaFaizVeToplam()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Hesaplama Araçları");
                telefon.Komut("tap Faiz");
                // Hesapla without an interest type is refused before the dates or amount are
                // looked at.
                Assert.Contains("Lütfen Faiz Tipini Seçiniz", telefon.Komut("tap Hesapla"));
                telefon.Komut("tap Tamam");
                // From 01.01.2024 to 01.01.2025 is 366 days, which is the 152 + 214 days of the
                // two rate periods.
                telefon.Komut("set pckDateBaslangic 01.01.2024");
                telefon.Komut("set pckDateBitis 01.01.2025");
                telefon.Komut("set entryAlacak 1000000");
                // With a 365-day year, 10.000 × 0,09 × 152 / 365 = 374,794… and 10.000 × 0,24 ×
                // 214 / 365 = 1.407,123…. These sum to 1.781,917…, shown rounded as 1781,92, and
                // adding the principal gives 11781,92.
                telefon.Komut("set entryFaiz Yasal Faiz");
                // 10.000 TL: 152 days at 9 % and 214 days at 24 %.
                Assert.Contains("Faiz Tutarı\n1781,92 TL\nTutar\n11781,92 TL", telefon.Komut("tap Hesapla"));
            }
        }

        [Fact]
        public void VekaletUcreti_TarifeDilimlerindenHesaplanir()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Hesaplama Araçları");
                telefon.Komut("tap Vekalet");
                // An empty amount is refused before any tariff bracket is applied.
                telefon.Komut("set entryAlacak ");
                Assert.Contains("Takip tutarı sıfırdan büyük olmalıdır.", telefon.Komut("tap Hesapla"));
                telefon.Komut("tap Tamam");
                // 50.000 × 0,15 = 7.500 and 30.000 × 0,12 = 3.600, together 11.100.
                telefon.Komut("set entryAlacak 8000000");
                // 80.000 TL: 15 % of 50.000 and 12 % of 30.000.
                Assert.Contains("Vekalet Ücreti\n11100 TL", telefon.Komut("tap Hesapla"));
            }
        }

        [Fact]
        public void DavaHarci_SonucSayfasindaOnUcTutar()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Hesaplama Araçları");
                telefon.Komut("tap Dava Harcı");
                // Without a court type and a value, the calculation is refused.
                Assert.Contains("Mahkeme ve Dava Değeri seçimi yapınız.", telefon.Komut("tap Hesapla"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set pckMahkemeTuru ASLİYE HUKUK MAHKEMESİ");
                telefon.Komut("set entryDeger 10000000");
                telefon.Komut("set entryTanik Belli Değil");
                telefon.Komut("set entryBilirKisi 1");
                telefon.Komut("set entryTaraf 2");
                telefon.Komut("set entryAvukat 1");
                var ekran = telefon.Komut("tap Hesapla");
                Assert.Contains("== Hesap Dökümü ==", ekran);
                // The lines add up. 427,60 + 1.707,75 + 87,50 = 2.222,85, the line above them. The
                // six lines after 3260 give 810 + 2.000 + 300 + 50 + 0 + 100 = 3.260. Finally
                // 2.222,85 + 3.260 = 5.482,85, the last line.
                Assert.Contains("ASLİYE HUKUK MAHKEMESİ\n100000,00 TL\n2222,85 TL\n427,60 TL\n1707,75 TL\n87,50 TL\n3260 TL\n810 TL\n2000 TL\n300 TL\n50 TL\n0 TL\n100 TL\n5482,85 TL", ekran);
            }
        }

        [Fact]
        public void AnlasmaliKurumlar_LogoVeAciklamaGosterir()
        {
            using (var telefon = Ac())
            {
                var ekran = telefon.Komut("tap Anlaşmalı Kurumlar");
                // Each institution row shows its logo as image data, then its name and
                // description.
                Assert.Contains("- <image data> | Özel Şifa Hastanesi: Baro mensuplarına muayene ve tetkiklerde %20 indirim.", ekran);
                Assert.Contains("- <image data> | Hukuk Kitabevi:", ekran);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task Mevzuat_DosyasiIndirilipAcilir()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Mevzuat");
                var acik = telefon.Komut("tap Avukatlık Kanunu");
                Assert.Contains("Avukatlık Kanunu\n<gri_ok.png>\n- avukatlik-kanunu.txt | <dosya_indir_icon.png>\n- avukatlik-kanunu-degisiklikler.txt", acik);
                // The file address is the server address followed by Dosyalar, a number and the
                // file name.
                var adres = sunucu.Adres + "Dosyalar/1/avukatlik-kanunu.txt";
                // Tapping the file only asks the phone to open that address, so the test fetches
                // the address itself to see that the server returns the file's text.
                Assert.Contains("[phone] open " + adres, telefon.Komut("tap avukatlik-kanunu.txt"));
                using (var client = new HttpClient())
                    Assert.Contains("Avukatlık Kanunu", await client.GetStringAsync(adres));
                // Tapping the heading again folds its file list away.
                Assert.DoesNotContain("avukatlik-kanunu.txt", telefon.Komut("tap Avukatlık Kanunu"));
            }
        }

        [Fact]
        public void Yayinlar_HerSekmeKendiTurunuGosterir()
        {
            using (var telefon = Ac())
            {
                // Yayınlar opens on the bulletin tab. Each tab lists only its own kind, and an
                // E-Bülten item lists its attached files, whose addresses are built like the
                // Mevzuat ones.
                var bulten = telefon.Komut("tap Yayınlar");
                Assert.Contains("Baro Bülteni Ocak 2024", bulten);
                Assert.DoesNotContain("Baro Dergisi", bulten);
                var dergi = telefon.Komut("tap Dergi");
                Assert.Contains("Baro Dergisi Sayı 12", dergi);
                Assert.DoesNotContain("Bülteni", dergi);
                var eBulten = telefon.Komut("tap E-Bülten");
                Assert.DoesNotContain("Baro Dergisi", eBulten);
                Assert.Contains("- e-bulten-2024-03-ek.txt", telefon.Komut("tap E-Bülten Mart 2024"));
                Assert.Contains("[phone] open " + sunucu.Adres + "Dosyalar/8/e-bulten-2024-03-ek.txt", telefon.Komut("tap e-bulten-2024-03-ek.txt"));
            }
        }

        [Fact]
        public void Ayarlar_HakkindaTavsiyeVeUygulamaBaglantilari()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Ayarlar");
                // The info icon shows the app description in a popup.
                Assert.Contains("Ornekkent Barosu'na ait haber, duyuru ve etkinliklerden haberdar olabileceğiniz mobil uygulamasıdır.", telefon.Komut("tap info.png"));
                telefon.Komut("tap Tamam");
                Assert.Contains("[phone] share \"Tavsiye Et\": Ornekkent Barosu Android Uygulaması için https://play.google.com/store/apps/details?id=com.example.BaroApp&hl=tr  Ornekkent Barosu iOS Uygulaması için https://apps.apple.com/", telefon.Komut("tap paylas_icon.png"));
                // The store image asks the phone to open the store page.
                Assert.Contains("[phone] open https://play.google.com/store/apps/details?id=", telefon.Komut("tap uzas_mobil_uygulama.png"));
            }
        }

        [Fact]
        public void Yardim_SorularAcilipKapanir()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Yardım");
                // Opening one question closes the one opened before it, and tapping an open
                // question closes it.
                var uhap = telefon.Komut("tap UHAP'a nasıl giriş yapabilirim?");
                Assert.Contains("Ayarlar menüsünde kullanıcı girişi seçimini yaparak", uhap);
                var ocas = telefon.Komut("tap OCAS'a nasıl giriş yapabilirim?");
                Assert.Contains("www.ocas.com.tr adresini ziyaret ederek", ocas);
                Assert.DoesNotContain("Ayarlar menüsünde", ocas);
                Assert.DoesNotContain("www.ocas.com.tr", telefon.Komut("tap OCAS'a nasıl giriş yapabilirim?"));
            }
        }

        [Fact]
        public void KullaniciGirisi_HataliBosAvukatOlmayanVeBasarili()
        {
            using (var telefon = Ac())
            {
                // The checks come in order: empty fields, then a wrong password, then an account
                // that is not a lawyer, each answered with its own popup.
                telefon.Komut("tap Add");
                Assert.Contains("Lütfen gerekli alanları doldurunuz.", telefon.Komut("tap Giriş"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryTcKimlikNo 11111111110");
                telefon.Komut("set entrySifre yanlis");
                Assert.Contains("T.C. kimlik numarası veya şifre hatalı.", telefon.Komut("tap Giriş"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryTcKimlikNo 22222222220");
                telefon.Komut("set entrySifre Personel1");
                Assert.Contains("kayıtlı bir avukat olmadığınız için uygulamaya giriş yapamazsınız.", telefon.Komut("tap Giriş"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryTcKimlikNo 11111111110");
                telefon.Komut("set entrySifre Baro1234");
                // The box image is tapped before logging in. Afterwards the menu greets the member
                // by name and gains the Çıkış item.
                telefon.Komut("tap bos_kutu.png");
                telefon.Komut("tap Giriş");
                var menu = telefon.Komut("tap ≡");
                Assert.Contains("Baro Mobil'e Hoşgeldiniz\nAhmet Yılmaz\n", menu);
                Assert.Contains("| Çıkış", menu);
            }
        }

        [Fact]
        public void HatirlananUye_SonrakiAcilistaGirisYapmisOlur()
        {
            string cihaz;
            using (var telefon = Ac())
            {
                // Logs in on the first phone and keeps its device folder for the second start.
                GirisYap(telefon, "11111111110", "Baro1234");
                cihaz = telefon.CihazDizini;
            }
            // A second start on that folder is already logged in: the menu shows the member, and a
            // search shows the mobile number.
            using (var telefon = Ac(cihaz))
            {
                Assert.Contains("Ahmet Yılmaz", telefon.Komut("tap ≡"));
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("set entryAdi Ahmet");
                Assert.Contains("Gsm: | 05321112233", telefon.Komut("tap Sorgula"));
            }
        }

        [Fact]
        public void BeniHatirla_GirisAlanlariniDoldurur()
        {
            using (var telefon = Ac())
            {
                // Before anything has been remembered, the identity field is drawn empty.
                Assert.Contains("[entryTcKimlikNo]  (T.C. Kimlik No)", telefon.Komut("tap Add"));
                telefon.Komut("set entryTcKimlikNo 11111111110");
                telefon.Komut("set entrySifre Baro1234");
                // Ticking the box before Giriş keeps the identity number after Çıkış, and the box
                // draws as filled on the next visit.
                telefon.Komut("tap bos_kutu.png");
                telefon.Komut("tap Giriş");
                telefon.Komut("tap Çıkış");
                var hatirlanan = telefon.Komut("tap Add");
                Assert.Contains("[entryTcKimlikNo] 11111111110 (T.C. Kimlik No)", hatirlanan);
                Assert.Contains("<dolu_kutu.png>", hatirlanan);
            }
        }

        [Fact]
        public void SifremiUnuttum_EslesenUyeyeYeniSifreVerir()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Add");
                telefon.Komut("tap Şifremi Unuttum");
                // Both fields are required before any lookup.
                Assert.Contains("Lütfen ilgili alanları doldurunuz.", telefon.Komut("tap Şifre Gönder"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryTcKimlikNo 77777777770");
                // The phone field formats 05321112233 as 0-532-111-2233 while it is typed.
                Assert.Contains("[entryCepTelefonuNumarasi] 0-532-111-2233", telefon.Komut("set entryCepTelefonuNumarasi 05321112233"));
                // An identity number and phone that do not belong to the same member are refused.
                // With the member's own number the password is changed, and after the popup the
                // phone field is cleared.
                Assert.Contains("eşleşen bir üye bulunamadı.", telefon.Komut("tap Şifre Gönder"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryCepTelefonuNumarasi 05378889900");
                Assert.Contains("Şifreniz başarılı bir şekilde değiştirilmiştir.", telefon.Komut("tap Şifre Gönder"));
                Assert.Contains("[entryCepTelefonuNumarasi]  (", telefon.Komut("tap Tamam"));
                telefon.Komut("back");
                telefon.Komut("set entryTcKimlikNo 77777777770");
                telefon.Komut("set entrySifre Baro9012");
                // After the reset, logging in with the password typed here is refused for that
                // identity number.
                Assert.Contains("T.C. kimlik numarası veya şifre hatalı.", telefon.Komut("tap Giriş"));
            }
        }

        [Fact]
        public void SifreGuncelleme_YeniSifreSonrakiGiristeGecerli()
        {
            using (var telefon = Ac())
            {
                GirisYap(telefon, "33333333330", "Baro5678");
                telefon.Komut("tap Add");
                // The checks run in order: empty fields, new passwords that differ, a wrong
                // current password, then success.
                Assert.Contains("Lütfen gerekli alanları doldurunuz.", telefon.Komut("tap Şifre Güncelle"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryMevcutSifre yanlis");
                telefon.Komut("set entryYeniSifre Yeni1234");
                telefon.Komut("set entryYeniSifreTekrar Baska1234");
                Assert.Contains("Girmiş olduğunuz şifreler birbiri ile uyuşmamaktadır.", telefon.Komut("tap Şifre Güncelle"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryYeniSifreTekrar Yeni1234");
                Assert.Contains("Mevcut şifreniz hatalı.", telefon.Komut("tap Şifre Güncelle"));
                telefon.Komut("tap Tamam");
                telefon.Komut("set entryMevcutSifre Baro5678");
                Assert.Contains("Şifreniz başarılı bir şekilde değiştirilmiştir.", telefon.Komut("tap Şifre Güncelle"));
                telefon.Komut("tap Tamam");
                telefon.Komut("tap Çıkış");
                // After Çıkış, the new password logs the same member back in.
                GirisYap(telefon, "33333333330", "Yeni1234");
                Assert.Contains("Ayşe Demir", telefon.Komut("tap ≡"));
            }
        }

        [Fact]
        public void Cikis_UyeBilgisiVeUyeAlanlariGider()
        {
            using (var telefon = Ac())
            {
                GirisYap(telefon, "11111111110", "Baro1234");
                // After Çıkış the menu drops the member's name and the Çıkış item, and searches
                // hide member fields and actions again.
                telefon.Komut("tap Çıkış");
                var menu = telefon.Komut("tap ≡");
                Assert.DoesNotContain("Ahmet Yılmaz", menu);
                Assert.DoesNotContain("Çıkış", menu);
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("set entryAdi Ahmet");
                Assert.Contains("Gsm: | Cep telefonu bilgisi için üye girişi yapınız.", telefon.Komut("tap Sorgula"));
                Assert.Contains("Arama Yapmak için kullanıcı girişi yapmalısınız.", telefon.Komut("tap telefon.png"));
            }
        }

        [Fact]
        public void Klavye_MenuAcilincaGizlenir()
        {
            using (var telefon = Ac())
            {
                telefon.Komut("tap Baro Levhası");
                telefon.Komut("set entryAdi Ahmet");
                Assert.Contains("[phone] keyboard hidden", telefon.Komut("tap Anasayfa"));
            }
        }
    }
}
