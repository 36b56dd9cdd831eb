using NorviMex.Core.Models;
using NorviMex.Core.Repository;

namespace NorviMex.Core.Services.EventoFoto
{
    /// <summary>
    /// Guards photo capture and records the path of a new photo against the visit.
    /// </summary>
    public class RegistraFotoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly Models.Evento _evento;

        public string MensagemErro { get; private set; }

        public RegistraFotoService(Models.Evento evento, RepositoryWrapper repositoryWrapper)
        {
            _repositoryWrapper = repositoryWrapper;
            _evento = evento;
        }

        /// <summary>
        /// Photos may only be added while the visit is started and not finished; MensagemErro holds
        /// the reason when this returns false.
        /// </summary>
        public bool PermiteTirarFoto()
        {
            if (!_evento.isiniciado)
            {
                MensagemErro = "Não é permitido tirar foto enquanto o agendamento não for iniciado.";
            }
            else if (_evento.isfinalizado)
            {
                // 24/01/20: A edição das fotos só pode ser realizada enquanto o evento estiver na condição de “INICIADO” e “NÃO FINALIZADO“, depois de finalizado, não pode mais aparecer para os botões de “EXCLUIR/ADICIONAR” FOTOS.
                MensagemErro = "O evento já foi finalizado e por isso não é possível adicionar mais fotos.";
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves only the row; it does not call PermiteTirarFoto, so callers must check that first.
        /// </summary>
        public void SalvarFoto(string caminhoFoto)
        {
            _repositoryWrapper.EventoFotoRepository.Incluir(new Models.EventoFoto()
            {
                caminhofoto = caminhoFoto,
                eventoid = _evento.eventoid
            });
        }
    }
}
