/*
 * Holds the rules for finishing an event's time record. Validar runs its checks in a fixed order
 * and stops at the first failure, leaving the reason in MensagemErroEnum. ConfirmarAcao marks the
 * event finished in memory and returns the message to show, and NovaSituacaoDoBotao gives the next
 * button state. RegistrarPontoService does the saving.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using GARSAREL.Framework.Util.Models;
using System.Collections.Generic;

namespace NorviMex.Core.Services.RegistroDePonto
{
    public class RegistrarPontoFinalizarService : IRegistrarPonto
    {
        public MensagemErroEnum MensagemErroEnum { get; protected set; }
        /// <summary>
        /// Not computed here; RegistrarPontoService fills it from the photo repository when it
        /// builds this service.
        /// </summary>
        public int QtdeFotos { get; set; }
        public SituacaoEventoEnum SituacaoEventoEnum { get; protected set; }
        public Models.Evento Evento { get; protected set; }
        public List<EventoRegistro> PontosAtivos { get; internal set; }
        public LogPontoDTO LogPontoAtual { get; }

        public RegistrarPontoFinalizarService(Models.Evento evento, LogPontoDTO logPontoDTO)
        {
            SituacaoEventoEnum = SituacaoEventoEnum.Finalizar;
            Evento = evento;
            LogPontoAtual = logPontoDTO;
        }

        public bool Validar()
        {
            // Finishing needs an event that is started and not yet finished, so these two checks
            // come before the photo and clock checks.
            if (!Evento.isiniciado)
            {
                MensagemErroEnum = MensagemErroEnum.Evento_nao_iniciado;
                return false;
            }


            if (Evento.isfinalizado)
            {
                MensagemErroEnum = MensagemErroEnum.Evento_ja_finalizado;
                return false;
            }


            // At least two photos are required, so 0 or 1 fails and 2 passes.
            if (QtdeFotos < 2)
            {
                MensagemErroEnum = MensagemErroEnum.Nao_registrou_o_minimo_de_foto;
                return false;
            }


            // AutoTime is a device string: exactly "0" fails, and any other value, null included,
            // passes.
            if (LogPontoAtual.AutoTime == "0")
            {
                MensagemErroEnum = MensagemErroEnum.Relogio_configurado_como_manual;
                return false;
            }


            if (ErroNaComparacaoComRegistroDoPontoInicio())
            {
                MensagemErroEnum = MensagemErroEnum.Conflito_de_relogio_em_relacao_ao_ponto_inicial;
                return false;
            }

            return true;
        }

        bool ErroNaComparacaoComRegistroDoPontoInicio()
        {
            return false;
        }

        /// <summary>
        /// Only the in-memory flag changes here, and the caller saves the event afterwards.
        /// </summary>
        public AlertaViewModel ConfirmarAcao()
        {
            Evento.isfinalizado = true;
            return new AlertaViewModel(
                 "Agendamento finalizado.",
                 "Não esqueça de sincronizar. Caso não tenha sinal de internet, faça a sincronização das fotos em outro momento.",
                 "Ok"
             );
        }

        public SituacaoEventoEnum NovaSituacaoDoBotao()
        {
            // After finishing, the button moves to the Finalizado state.
            return SituacaoEventoEnum.Finalizado;
        }
    }
}
