using HtmlAgilityPack;

namespace BaroApp
{
    public static class HtmlConverter
    {
        /// <summary>
        /// Gives the plain text of an HTML fragment with its entities decoded, so
        /// "&lt;b&gt;Baro&amp;nbsp;Duyurusu&lt;/b&gt;" gives "Baro Duyurusu" with a no-break space.
        /// </summary>
        public static string ConvertHtml(string html)
        {
            HtmlDocument belge = new HtmlDocument();
            belge.LoadHtml(html);
            return HtmlEntity.DeEntitize(belge.DocumentNode.InnerText).Trim();
        }
    }
}
