/*
 * Decides whether the delete-photo dialog may open for an event, and keeps the message of the
 * first rule that fails.
 */
using NorviMex.Core.Models;

namespace NorviMex.Core.Services.EventoFoto
{
    public class PermiteAbrirModalExcluirFotoService
    {
        public string MensagemErro { get; private set; }
        public bool IsPermite { get; private set; } = false;

        public PermiteAbrirModalExcluirFotoService(Models.Evento evento, int qtdeFotos)
        {
            // The checks run in order, so an event that is not started and has no photos reports
            // only the not-started message.
            if (!evento.isiniciado)
            {
                MensagemErro = "O evento ainda não foi iniciado.";
            }
            else if (evento.isfinalizado)
            {
                MensagemErro = "Evento já finalizado.";
            }
            else if (qtdeFotos == 0)
            {
                MensagemErro = "Esse agendamento não possui foto cadastrada.";
            }
            else
            {
                IsPermite = true;
            }
        }
    }
}
