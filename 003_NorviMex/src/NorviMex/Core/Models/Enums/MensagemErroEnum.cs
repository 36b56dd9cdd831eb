/*
 * Preset error reasons, such as the one IRegistrarPonto exposes after a check; Sem_erro means no
 * error.
 */
namespace NorviMex.Core.Models.Enums
{
    /// <summary>
    /// Enum de mensagem de erro para contextualizar mensagens pré-definidas
    /// </summary>
    public enum MensagemErroEnum
    {
        /// <summary>
        /// Values are implicit and start at 0, so Sem_erro is the default value, and inserting a
        /// member renumbers every member after it.
        /// </summary>
        Sem_erro,
        Evento_ja_iniciado,
        Agendamento_nao_pode_ser_iniciado_por_prazo_vencido,
        Relogio_configurado_como_manual,
        Evento_nao_iniciado,
        Evento_ja_finalizado,
        Nao_registrou_o_minimo_de_foto,
        Conflito_de_relogio_em_relacao_ao_ponto_inicial,
        Agendamento_de_curso_nao_permite_antecipar_a_data_de_inicio,
        NaoIniciado,
        JaFinalizado,
        NaoFinalizado,
        JaSincronizado,
        NãoPermitidoPorquePossuiFotos,
        RegistroJaCancelado,
        MotivoNaoPreenchido,
        PrazoExpirado
    }
}
