namespace BaroApp.Help
{
    /// <summary>
    /// FontAwesome 4 glyphs. A button whose text is one of these single characters is drawn with
    /// the icon font by the Android renderer.
    /// </summary>
    public static class FontAwesome
    {
        public const string fadownload = "\uf019";
        public const string fahome = "\uf015";
        public const string fabalancescale = "\uf24e";
        public const string fabookmark = "\uf02e";
        public const string fanewspapero = "\uf1ea";
        public const string fabullhorn = "\uf0a1";
        public const string facalendartimeso = "\uf274";
        public const string facalculator = "\uf1ec";
        public const string fabook = "\uf02d";
        public const string fafiletexto = "\uf0f6";
        public const string facog = "\uf013";
        public const string faquestion = "\uf128";
        public const string fagavel = "\uf0e3";
        public const string fapoweroff = "\uf011";
    }
}
