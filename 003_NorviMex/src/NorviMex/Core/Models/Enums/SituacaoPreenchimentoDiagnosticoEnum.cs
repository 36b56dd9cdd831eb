namespace NorviMex.Core.Models.Enums
{
    /// <summary>
    /// Descreve a situacao que está o form de diagnóstico
    /// </summary>
    public enum SituacaoPreenchimentoDiagnosticoEnum
    {
        /// <summary>
        /// Numbering starts at 1, so a default of 0 matches no named state and means the form has
        /// not been assessed.
        /// </summary>
        Pendente = 1,

        Parcial,

        Completo,
    }
}
