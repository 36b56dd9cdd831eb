namespace NorviMex.Core.Models
{
    /// <summary>
    /// Interface para ser utilizado pelo Diagnóstico e seus formulários para evitar que façam qualquer
    /// </summary>
    public interface IDiagnostico
    {
        /// <summary>
        /// Quem está fazendo o diagnóstico é o usuário
        /// </summary>
        int educturmapessoaid { get; set; }

        /// <summary>
        /// finalizado
        /// </summary>
        bool isfinalizado { get; set; }

        /// <summary>
        /// iniciado
        /// </summary>
        bool isiniciado { get; set; }

        /// <summary>
        /// sincronizado
        /// </summary>
        bool issincronizado { get; set; }

        /// <summary>
        /// Se pode editar no momento atual, por exemplo se foi finalizado, não permite mais a edição
        /// </summary>
        bool iseditando { get; set; }

        /// <summary>
        /// Usuario Id para utilizar nos controles de data e hora
        /// </summary>
        int usuarioid { get; set; }
    }
}
