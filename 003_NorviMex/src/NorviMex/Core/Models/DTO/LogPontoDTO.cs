namespace NorviMex.Core.Models.DTO
{
    /// <summary>
    /// Responsável por armazenar os dados para sincronizar o registro do ponto estático e em lote
    /// </summary>
    public class LogPontoDTO
    {
        /// <summary>
        /// Horário automático
        /// </summary>
        public string AutoTime { get; set; }

        /// <summary>
        /// Fuso horário automático
        /// </summary>
        public string AutoTimeZone { get; set; }

        /// <summary>
        /// Modo de Desenvolvedor ativo
        /// </summary>
        public string ModoDesenvolvedor { get; set; }

        /// <summary>
        /// Fuso horário
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Identificação
        /// </summary>
        public string Identificacao { get; set; }
    }
}
