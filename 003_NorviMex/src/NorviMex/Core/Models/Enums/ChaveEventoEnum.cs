namespace NorviMex.Core.Models.Enums
{
    /// <summary>
    /// chave do evento
    /// </summary>
    public static class ChaveEventoEnum
    {
        /// <summary>
        /// Chave do evento Educacional
        /// </summary>
        public static string Educacional => "ETEID";

        /// <summary>
        /// Chave do evento ATeG
        /// </summary>
        public static string ATeG => "ETEAID";

        /// <summary>
        /// Chave do evento Seja Ncr
        /// </summary>
        public static string SejaNcr => "ETDAID";

        /// <summary>
        /// Chave do evento Visita de Supervisão
        /// </summary>
        public static string Supervisao => "ESAID";

        /// <summary>
        /// Chave COORID
        /// </summary>
        public static string COORID => "COORID";
    }
}
