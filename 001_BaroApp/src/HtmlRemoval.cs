namespace BaroApp
{
    public static class HtmlRemoval
    {
        /// <summary>
        /// Drops every character from a "&lt;" to the next "&gt;", so "&lt;p&gt;Hi&lt;/p&gt;" gives
        /// "Hi". Entities such as "&amp;amp;" are left as they are.
        /// </summary>
        public static string StripTagsCharArray(string kaynak)
        {
            char[] sonuc = new char[kaynak.Length];
            int uzunluk = 0;
            bool etiketIcinde = false;
            foreach (char karakter in kaynak)
            {
                if (karakter == '<')
                {
                    etiketIcinde = true;
                }
                else if (karakter == '>')
                {
                    etiketIcinde = false;
                }
                else if (!etiketIcinde)
                {
                    sonuc[uzunluk++] = karakter;
                }
            }
            return new string(sonuc, 0, uzunluk);
        }
    }
}
