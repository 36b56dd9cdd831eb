using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorviMex.Core.Models.DTO
{
    /// <summary>
    /// Device and app details sent as a log with records. The platform, idiom and type fields use
    /// the Xamarin.Essentials value types.
    /// </summary>
    public class LogGenerico
    {
        /// <summary>
        /// device do modelo Celine S50 -> S50_global_wifi
        /// </summary>
        public string device { get; set; }

        /// <summary>
        /// fabricante
        /// </summary>
        public string manufacturer { get; set; }
        
        /// <summary>
        /// nome do device
        /// </summary>
        public string deviceName { get; set; }

        /// <summary>
        /// versão do device
        /// </summary>
        public string versionDevice { get; set; }

        /// <summary>
        /// Plataforma do aparelho
        /// </summary>
        public DevicePlatform platform { get; set; }

        /// <summary>
        /// Idioma
        /// </summary>
        public DeviceIdiom idiom { get; set; }

        /// <summary>
        /// Indica se é simulador ou dispositivo físico
        /// </summary>
        public DeviceType deviceType { get; set; }

        /// <summary>
        /// Build do mobile
        /// </summary>
        public string build { get; set; }

        /// <summary>
        /// versão do mobile
        /// </summary>
        public string versao { get; set; }

        /// <summary>
        /// Identification of the record or user, kept as free text. Nothing is filled in or checked
        /// here.
        /// </summary>
        public string identificacao { get; set; }
    }
}
