/*
 * Pushes the WhatsApp number stored on one event to the server when the event is marked for
 * update, then clears that mark locally. SincronizarDiagnosticos checks the number and the flag,
 * and EnviarAsync performs the Put and turns any exception into false. The repository stores the
 * event only after a successful send. The completion event is raised whether or not a send was
 * attempted.
 */
using NorviMex.Core.Models.DTO.ApiDTO.Pessoa;
using NorviMex.Core.Repository;
using NorviMex.Core.Services;
using NorviMex.Core.Service.EducTurma;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.Evento
{
    public class EnviarNumeroWhatsappParaServidorService : IEnviarDiagnosticoService
    {
        private readonly Models.Evento _evento;

        private readonly EventoRepository _eventoRepository;

        private readonly EventosRestfulService _eventosRestfulService;

        public bool IsPossuiErroNaSincronizacao { get; private set; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarNumeroWhatsappParaServidorService(Models.Evento evento,
            EventoRepository eventoRepository, EventosRestfulService eventosRestfulService)
        {
            _evento = evento;
            _eventoRepository = eventoRepository;
            _eventosRestfulService = eventosRestfulService;
        }

        public async Task SincronizarDiagnosticos()
        {
            // This is reset at the start so a failure from an earlier call does not carry over.
            // With no number, or no pending flag, the call reports success without sending
            // anything.
            IsPossuiErroNaSincronizacao = false;
            if (!string.IsNullOrEmpty(_evento.whatsapp) && _evento.isatualizarwhatsapp)
            {
                // The flag is cleared only when the send succeeds, so a failed number is resent.
                // Requires educturmapessoapropriedadeid to have a value.
                if (await EnviarAsync(_evento))
                {
                    _evento.isatualizarwhatsapp = false;
                    // Persisting the cleared flag is what stops the next run from sending the same
                    // number again.
                    _eventoRepository.Alterar(_evento);
                }
                else
                {
                    IsPossuiErroNaSincronizacao = true;
                }
            }
            // Reports whether the send succeeded, and throws if no handler is subscribed.
            SincronizacaoFinalizada(!IsPossuiErroNaSincronizacao);
        }

        private async Task<bool> EnviarAsync(Models.Evento evento)
        {
            try
            {
                // Success means only that Put finished without throwing; its result is not
                // checked. A missing educturmapessoapropriedadeid makes Value throw inside the
                // try, which also gives false.
                await _eventosRestfulService.Put(new NumeroWhatsappEnvioDTO()
                {
                    educturmapessoapropriedadeid = evento.educturmapessoapropriedadeid.Value,
                    whatsapp = evento.whatsapp
                });
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
    }
}
