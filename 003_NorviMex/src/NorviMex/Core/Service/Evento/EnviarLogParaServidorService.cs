/*
 * Uploads unsynchronized local log entries to the server in batches of 15 and marks each entry
 * synchronized once its batch has been posted. Entries are read from the repository, possibly
 * limited to the last 30 days, and split into batches by a running counter. Each batch is
 * converted with ToLogEnvioDTO using the stored identification and user id, posted together, and
 * then updated entry by entry. The completion event is raised once at the end.
 */
using NorviMex.Core.Repository;
using NorviMex.Core.Services.Evento;
using NorviMex.Core.Service.EducTurma;
using NorviMex.Core.WebApiRepository;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.Evento
{
    public class EnviarLogParaServidorService : IEnviarDiagnosticoService
    {
        private readonly LogRepository _logRepository;
        private readonly LogRestfulService _logRestfulService;
        private readonly int _usuarioid;
        private readonly string _identificacao;

        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarLogParaServidorService(LogRepository logRepository,
            LogRestfulService logRestfulService, int usuarioid, string identificacao)
        {
            _logRepository = logRepository;
            _logRestfulService = logRestfulService;
            _usuarioid = usuarioid;
            _identificacao = identificacao;
        }

        public async Task SincronizarDiagnosticos()
        {
            IsPossuiErroNaSincronizacao = false;

            var logLocalDb = _logRepository.ObterTodos().Where(c => !c.issincronizado);
            if (DateTime.Today.Year >= 2022)
            {
                // Keeps only entries timestamped at or after midnight 30 days before today.
                var tempdataini = DateTime.Today.AddDays(-30);
                logLocalDb = logLocalDb.Where(c => c.datahora >= tempdataini);
            }

            var index = 0;
            // The counter goes up by one per entry, so integer division by 15 puts entries 0–14 in
            // one group, 15–29 in the next, and so on. For example, 40 entries become batches of
            // 15, 15 and 10. ToList fixes the order before grouping.
            foreach (var itemG in logLocalDb.ToList().GroupBy(x => index++ / 15))
            {
                try
                {
                    var list = itemG.Select(c => c.ToLogEnvioDTO(_identificacao, _usuarioid));
                    await _logRestfulService.PostLista(list);
                    // Flags are set only after PostLista completes. A batch that throws stays
                    // unsynchronized for the next run, and the loop goes on to the next batch.
                    foreach (var item in itemG)
                    {
                        item.issincronizado = true;
                        _logRepository.Alterar(item);
                    }
                }
                catch (Exception)
                {
                    ;
                }
            }

            SincronizacaoFinalizada(!IsPossuiErroNaSincronizacao);
        }
    }
}
