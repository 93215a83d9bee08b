/*
 * Works out screen-scaling factors once, in the constructor, from the static values on
 * DevicesPropertiesModel, so those values must be set before an instance is created and later
 * changes to them are not seen. Pixel sizes are divided by density and then compared with a 1080
 * by 1920 reference, and stringLog keeps a summary of the inputs and results.
 */
namespace RALLAVIO.DevicesManager.Manager
{
    public class EkranAyarlari
    {
        private double _EkranBoy;
        private double _EkranEn;
        private double _EnCarpani;
        private double _BoyCarpani;
        private double _FontCarpani;

        public string stringLog { get; set; }
       
        public float Olcek { get; set; }
        public double WidthPixels { get; set; }
        public double Density { get; set; }
        public double HeightPixels { get; set; }
              

        public double EkranBoy { get => _EkranBoy; set => _EkranBoy = value; }
        public double EkranEn { get => _EkranEn; set => _EkranEn = value; }
        public double EnCarpani { get => _EnCarpani; set => _EnCarpani = value; }
        public double BoyCarpani { get => _BoyCarpani; set => _BoyCarpani = value; }
        public double FontCarpani { get => _FontCarpani; set => _FontCarpani = value; }

        

        public EkranAyarlari() 
        {
            
            // Divides pixel width by density; 1080 pixels at density 3 gives 360.
            _EkranEn = RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.WidthPixels / RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.Density;
            _EkranBoy = RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.HeightPixels / RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.Density;
            // Pixel width divided by horizontal dpi is the physical width in inches; for example,
            // 1080 / 420 ≈ 2.57.
            var _hesaplananDpi = (double)RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.WidthPixels / (double)RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.XDpi;
            _FontCarpani = (560d / RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.XDpi) * ((double)RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.WidthPixels / 1080d) * (_EkranEn / _hesaplananDpi);
            // Ratios to the reference size; 360 / 1080 and 640 / 1920 both give about 0.333.
            _EnCarpani = _EkranEn / 1080;
            _BoyCarpani = _EkranBoy / 1920;


            // Pixel width relative to 1080, computed in float; 720 pixels gives about 0.667.
            Olcek = RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.WidthPixels / 1080f;
            // FontCarpani keeps this assignment; with Olcek 1.0 and 2.57 inches, 1.0 * 2.57 / 3 ≈
            // 0.857.
            _FontCarpani = (Olcek  * _hesaplananDpi/3);

            WidthPixels = RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.WidthPixels;
            HeightPixels= RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.HeightPixels;
            Density = RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.Density;

            // Builds one line of name:value pairs, each followed by " ,", with numbers formatted
            // in the current culture.
            stringLog = string.Format("WidthPixels:{0} ,", WidthPixels);
            stringLog = stringLog + string.Format("HeightPixels:{0} ,", HeightPixels);
            stringLog = stringLog + string.Format("Density:{0} ,", Density);
            stringLog = stringLog + string.Format("_EkranEn:{0} ,", _EkranEn);
            stringLog = stringLog + string.Format("_EkranBoy:{0} ,", _EkranBoy);
            stringLog = stringLog + string.Format("_hesaplananDpi:{0} ,", _hesaplananDpi);
            stringLog = stringLog + string.Format("_EnCarpani:{0} ,", _EnCarpani);
            stringLog = stringLog + string.Format("_BoyCarpani:{0} ,", _BoyCarpani);
            stringLog = stringLog + string.Format("XDpi:{0} ,", RALLAVIO.DevicesManager.Model.DevicesPropertiesModel.XDpi);

        }
    }
}
