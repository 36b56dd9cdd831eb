/*
 * Holds the rules for starting an event's time record, with a different date window depending on
 * the prefix of Evento.chave. Validar stops at the first failed check and stores the reason in
 * MensagemErroEnum. ConfirmarAcao only sets isiniciado in memory and leaves saving to
 * RegistrarPontoService.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using GARSAREL.Framework.Util.Models;
using System;

namespace NorviMex.Core.Services.RegistroDePonto
{
    /// <summary>
    /// Classe que save regras de início do registro do ponto
    /// </summary>
    public class RegistrarPontoIniciarService : IRegistrarPonto
    {
        public MensagemErroEnum MensagemErroEnum { get; protected set; }
        public SituacaoEventoEnum SituacaoEventoEnum { get; protected set; }
        public Models.Evento Evento { get; protected set; }

        public LogPontoDTO LogPontoAtual { get; }


        public RegistrarPontoIniciarService(Models.Evento evento, LogPontoDTO logPontoDTO)
        {
            SituacaoEventoEnum = SituacaoEventoEnum.Iniciado;
            Evento = evento;
            LogPontoAtual = logPontoDTO;
        }

        public bool Validar()
        {
            if (Evento.isfinalizado)
            {
                MensagemErroEnum = MensagemErroEnum.Evento_ja_finalizado;
                return false;
            }


            if (Evento.isiniciado)
            {
                MensagemErroEnum = MensagemErroEnum.Evento_ja_iniciado;
                return false;
            }


            if (LogPontoAtual.AutoTime == "0")
            {
                MensagemErroEnum = MensagemErroEnum.Relogio_configurado_como_manual;
                return false;
            }


            // Keys starting with "ETEAID" may start up to two days late: with today the 10th, a
            // start date of the 8th passes and the 7th fails.
            if (Evento.chave.StartsWith("ETEAID"))
            {
                if (Evento.datainicio.Date < DateTime.Today.AddDays(-2))
                {
                    MensagemErroEnum = MensagemErroEnum.Agendamento_nao_pode_ser_iniciado_por_prazo_vencido;
                    return false;
                }
            }
            else
            {
                // Other keys may not start after their scheduled day. Only date parts are
                // compared, so any time today still passes.
                if (Evento.datainicio.Date < DateTime.Today)
                {
                    MensagemErroEnum = MensagemErroEnum.Agendamento_nao_pode_ser_iniciado_por_prazo_vencido;
                    return false;
                }


                // For "ETEID" keys a future start date is also refused unless usuarioid equals
                // 9999999. "ETEAID" keys never reach this check.
                if (Evento.chave.StartsWith("ETEID"))
                {
                    if (Evento.datainicio.Date > DateTime.Today &&
                        Evento.usuarioid != 9999999)
                    {
                        MensagemErroEnum = MensagemErroEnum.Agendamento_de_curso_nao_permite_antecipar_a_data_de_inicio;
                        return false;
                    }

                }
                
            }

            return true;
        }

        /// <summary>
        /// Returns null, so RegistrarPontoService.Alerta is null after a start.
        /// </summary>
        public AlertaViewModel ConfirmarAcao()
        {
            Evento.isiniciado = true;
            return null;
        }

        public SituacaoEventoEnum NovaSituacaoDoBotao()
        {
            // Once started, the button offers Finalizar next.
            return SituacaoEventoEnum.Finalizar;
        }
    }
}
