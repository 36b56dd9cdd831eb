namespace NorviMex.Core.Models.Enums
{
    /// <summary>
    /// Qual situacao do evento
    /// </summary>
    public enum SituacaoEventoEnum
    {
        /// <summary>
        /// Iniciado is the default value, 0. The members are ordered by position with no explicit
        /// numbers.
        /// </summary>
        Iniciado,
        Finalizar,
        Pendente,
        Finalizado
    }
}
