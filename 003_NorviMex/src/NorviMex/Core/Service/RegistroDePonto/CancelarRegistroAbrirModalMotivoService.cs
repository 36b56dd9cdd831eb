/*
 * Decides whether a point registration of an event may be cancelled, and records the reason in
 * Situacao when it may not. Both PermiteAbrir overloads end in the boolean one. That overload
 * applies its checks in a fixed order, so the first rule that fails sets Situacao, and the
 * registration type then picks the remaining rule. The result is true only when Situacao equals
 * Sem_erro.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Repository;
using System;
using System.Linq;

namespace NorviMex.Core.Service.RegistroDePonto
{
    public class CancelarRegistroAbrirModalMotivoService
    {
        public MensagemErroEnum Situacao { get; set; }

        private Models.Evento _evento;
        private readonly EventoRegistro _eventoRegistro;

        public CancelarRegistroAbrirModalMotivoService(Models.Evento evento, EventoRegistro eventoRegistro)
        {
            _evento = evento;
            _eventoRegistro = eventoRegistro;
        }

        public bool PermiteAbrir(RepositoryWrapper repositoryWrapper)
        {
            // Checks whether any photo row belongs to this event and passes the answer to the rule
            // overload.
            var isPossuiFotos = repositoryWrapper.EventoFotoRepository.ObterTodos().Any(c => c.eventoid == _evento.eventoid);
            return PermiteAbrir(isPossuiFotos);
        }

        /// <summary>
        /// Situacao is not reset here, so when no rule fires, the result depends on the value it
        /// held before the call.
        /// </summary>
        public bool PermiteAbrir(bool isPossuiFotos)
        {
            // The checks run in this order: inactive registration, event not started, event
            // already synchronized. The registration type is consulted only when all three pass.
            if (!_eventoRegistro.IsRegistroAtivo)
            {
                Situacao = MensagemErroEnum.RegistroJaCancelado;
            }
            else if (!_evento.isiniciado)
            {
                Situacao = MensagemErroEnum.NaoIniciado;
            }
            else if (_evento.issincronizado)
            {
                Situacao = MensagemErroEnum.JaSincronizado;
            }
            else
            {
                switch (_eventoRegistro.tiporegistro)
                {
                    case "Iniciado":
                        ValidarCancelamentoDoRegistroIniciado(isPossuiFotos);
                        break;

                    case "Finalizar":
                        ValidarCancelamentoDoRegistroFinalizado();
                        break;

                    default:
                        // A registration type other than these two strings throws instead of
                        // returning false.
                        throw new NotImplementedException();
                }
            }

            return Situacao == MensagemErroEnum.Sem_erro;
        }

        private void ValidarCancelamentoDoRegistroIniciado(bool isPossuiFotos)
        {
            // A finished event blocks cancelling its start before photos are checked. For example,
            // a finished event with photos reports JaFinalizado.
            if (_evento.isfinalizado)
            {
                Situacao = MensagemErroEnum.JaFinalizado;
                return;
            }

            if (isPossuiFotos)
            {
                Situacao = MensagemErroEnum.NãoPermitidoPorquePossuiFotos;
            }
        }

        private void ValidarCancelamentoDoRegistroFinalizado()
        {
            // Cancelling the finish is allowed only while the event is marked finished.
            if (!_evento.isfinalizado)
            {
                Situacao = MensagemErroEnum.NaoFinalizado;
            }
        }
    }
}
