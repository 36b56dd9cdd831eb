namespace NorviMex.Core.Models.Enums
{
    /// <summary>
    /// Descreve onde estou Enum
    /// </summary>
    public enum OndeEstouEnum
    {
        /// <summary>
        /// The numeric order of these members is taken from their position, so inserting a new
        /// member would renumber the existing ones.
        /// </summary>
        Ycaro,
        NaCasaRural,
        ForaDaCasaRural,
        Localhost,
        Rodrigo,
        Homologacao_NaCasaRural,
        Homologacao_ForaDaCasaRural,
    }
}
