/*
 * Reverses a clock-in or clock-out on an event. Cancelar checks the cancellation reason and clears
 * the matching flag on both the event and the registro, and Salvar then writes both through the
 * repositories. Problems are reported through Situacao rather than by throwing, so callers read it
 * after Cancelar.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Sqlite;
using NorviMex.Core.Repository;

namespace NorviMex.Core.Services.RegistroDePonto
{
    public class CancelarRegistroPontoService
    {
        public Models.Evento Evento { get; private set; }
        public EventoRegistro EventoRegistro { get; private set; }
        public MensagemErroEnum Situacao { get; set; }

        public CancelarRegistroPontoService(Models.Evento evento, EventoRegistro eventoRegistro)
        {
            Evento = evento;
            EventoRegistro = eventoRegistro;
        }

        public void Cancelar()
        {
            // A reason that is null, empty or shorter than 5 characters stops here and nothing is
            // changed: "erro" (4) fails and "falha" (5) passes.
            if (string.IsNullOrEmpty(EventoRegistro.motivocancelamento) || EventoRegistro.motivocancelamento.Length < 5)
            {
                Situacao = MensagemErroEnum.MotivoNaoPreenchido;
                return;
            }

            // The flags only change while Situacao holds Sem_erro, so a caller can block
            // cancellation by setting it first.
            if (Situacao == MensagemErroEnum.Sem_erro)
                switch (EventoRegistro.tiporegistro)
                {
                    // Only "Iniciado" and "Finalizar" are handled, and any other tiporegistro
                    // leaves every flag as it was.
                    case "Iniciado":
                        Evento.isiniciado = false;
                        EventoRegistro.isregistroativo = false;
                        break;
                    case "Finalizar":
                        Evento.isfinalizado = false;
                        EventoRegistro.isregistroativo = false;
                        break;
                }
        }


        /// <summary>
        /// Salvar writes both objects whatever Situacao holds, so check Situacao after Cancelar
        /// before calling it.
        /// </summary>
        public void Salvar(RepositoryWrapper repositoryWrapper)
        {
            repositoryWrapper.EventoRegistroRepository.Alterar(EventoRegistro);
            repositoryWrapper.EventoRepository.Alterar(Evento);
        }
    }
}
