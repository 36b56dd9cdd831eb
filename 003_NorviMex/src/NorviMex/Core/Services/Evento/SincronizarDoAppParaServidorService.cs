/*
 * Sends the user's pending local data to the server in three stages, in a fixed order. First come
 * events, each sent by four senders for its number, point records, photos and pre-enrolment. Then
 * come the diagnostics plus the log, then the follow-ups, and finally two local rule services run.
 * The work lists come from one PendentesParaSincronizarService built in the constructor, which
 * also fixes the progress step. Every sender reports through SincronizacaoFinalizada, and each
 * report is forwarded to eventoFinalSincronizacaoItem. Only failures of event senders are tracked,
 * and a failure leaves that event pending for a later run.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service;
using NorviMex.Core.Service.Acompanhamento;
using NorviMex.Core.Service.EducTurma;
using NorviMex.Core.Service.EducTurma.EducTurmaPreMatricula;
using NorviMex.Core.Service.Evento;
using NorviMex.Core.Service.Resetar;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Services.Evento
{
    public class SincronizarDoAppParaServidorService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly RepositoryRestfulWrapper _repositoryRestfulWrapper;
        private readonly int _usuarioId;
        private readonly int _pessoaid;
        private readonly string _identificacao;
        /// <summary>
        /// Reset for each event and set when any of its senders reports failure; it decides whether
        /// the event is marked as synced.
        /// </summary>
        private bool _isPossuiErroNaSincronizacaoDesseEvento;
        /// <summary>
        /// Used only for the first report, which sends 1; later reports send the step size, not a
        /// running total.
        /// </summary>
        private int _progressoAtual;

        public delegate void EventoFinalSincronizacaoItem(int progressoAtual);

        /// <summary>
        /// Invoked directly without a null check, so a handler must be attached before
        /// SincronizarAsync runs.
        /// </summary>
        public event EventoFinalSincronizacaoItem eventoFinalSincronizacaoItem;

        /// <summary>
        /// The share of the progress bar each report adds: four senders per event, one per
        /// diagnostic and per follow-up, and the log sender, after the first 1%.
        /// </summary>
        public int QtdeParaIncrementarPorVezNaBarraDeProgresso { get; }
        /// <summary>
        /// Set when any event had a failing sender; failures of diagnostic, log or follow-up
        /// senders do not set it.
        /// </summary>
        public bool IsPossuiErroGeral { get; private set; }

        public SincronizarDoAppParaServidorService(RepositoryWrapper repositoryWrapper, RepositoryRestfulWrapper repositoryRestfulWrapper, int usuarioId, int pessoaid, IGetDeviceId identificacao)
        {
            _repositoryWrapper = repositoryWrapper;
            _repositoryRestfulWrapper = repositoryRestfulWrapper;
            _usuarioId = usuarioId;
            _pessoaid = pessoaid;
            // The device id is read once here and later handed to the log sender.
            _identificacao = identificacao.Get();

            // Built once, so this instance's step size comes from the counts taken now, while the
            // pending queries are re-run whenever they are enumerated later.
            _contarPendentesParaSincronizarService = new PendentesParaSincronizarService(_repositoryWrapper, _usuarioId);
            // Integer division, so any remainder is dropped. For example, 2 events, 3 diagnostics
            // and 1 follow-up give 99 / (8+3+1+1) = 99 / 13 = 7. When more than 99 reports are
            // expected, the step becomes 0.
            QtdeParaIncrementarPorVezNaBarraDeProgresso = 99 / (_contarPendentesParaSincronizarService.QtdeTotalEventosParaSincronizar * 4 + _contarPendentesParaSincronizarService.QtdeTotalDiagnosticosParaSincronizar + _contarPendentesParaSincronizarService.QtdeTotalAcompanhamentosParaSincronizar + 1);
        }

        private PendentesParaSincronizarService _contarPendentesParaSincronizarService;

        //Responsável por levar os dado do app para o servidor
        public async Task SincronizarAsync(string diretorioarquivos = null)
        {
            // The first report sends 1, the 1% that the step formula leaves out of its 99.
            eventoFinalSincronizacaoItem(_progressoAtual += 1);

            // The stages run strictly one after another; an exception in any stage skips the later
            // stages, the rule services and the final 100.
            await SincronizarEventos(diretorioarquivos);
            await SincronizarDiagnosticosAsync();
            await SincronizarAcompanhamentosAsync();

            // Runs the two local rule services on the photo and event repositories only after all
            // sending is done.
            AdicionaisDeCorrecao();

            // Sends 100 however many step reports came before and whether or not any sender
            // failed.
            eventoFinalSincronizacaoItem(100);
        }

        /// <summary>
        /// Sincroniza todos os eventos
        /// diagnósticos e acompanhamento associado aos eventos é sincronizado também
        /// </summary>
        /// <returns></returns>
        private async Task SincronizarEventos(string diretorioarquivos = null)
        {
            // Enumerating the deferred query reads the pending events at this point.
            foreach (var evento in _contarPendentesParaSincronizarService.Eventos)
            {
                // Cleared per event so that one event's failure does not carry over to the next.
                _isPossuiErroNaSincronizacaoDesseEvento = false;

                //Sincronizar o evento
                IEnviarDiagnosticoService[] enviarProEServidor = new IEnviarDiagnosticoService[]
                {
                    new EnviarNumeroWhatsappParaServidorService(
                        evento,
                        _repositoryWrapper.EventoRepository,
                        _repositoryRestfulWrapper.EventosRestfulService
                    ),
                    new EnviarRegistrosDePontosParaServidorService(
                        _repositoryWrapper.EventoRegistroRepository,
                        _repositoryRestfulWrapper.EducRelatorioEducadoRegistroService,
                        evento
                    ),
                    new EnviarFotosParaServidorService(
                        _repositoryWrapper.EventoFotoRepository,
                        _repositoryRestfulWrapper.EducRelatorioEducadorFotoService,
                        evento,
                        _usuarioId,
                        diretorioarquivos
                    ),
                    new PreMatriculaSincronizarDoAppParaServidor(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.PessoaAlunoResfulService,
                        _pessoaid,
                        _usuarioId,
                        evento
                    )
                };

                // The senders run one at a time in array order. Each is newly created for this
                // event, so each gets exactly one handler.
                foreach (var enviarDiagnosticoService in enviarProEServidor)
                {
                    enviarDiagnosticoService.SincronizacaoFinalizada += (isSucesso) =>
                    {
                        if (!isSucesso)
                        {
                            _isPossuiErroNaSincronizacaoDesseEvento = true;
                        }

                        // Every completion, successful or not, advances the bar by one step.
                        eventoFinalSincronizacaoItem(QtdeParaIncrementarPorVezNaBarraDeProgresso);
                    };

                    await enviarDiagnosticoService.SincronizarDiagnosticos();
                }

                // A failed event keeps its pending state and is picked up again on the next run.
                if (_isPossuiErroNaSincronizacaoDesseEvento)
                {
                    IsPossuiErroGeral = true;
                    // deve tentar de novo na próxima
                }
                else
                {
                    // The event is marked as synced only when it is also finished, so an
                    // unfinished event stays pending and is sent again next run. The row is saved
                    // in both cases.
                    evento.issincronizado = evento.isfinalizado;
                    _repositoryWrapper.EventoRepository.Alterar(evento);
                }
            }
        }

        /// <summary>
        /// Sincronizar os diagnósticos, eles podem estar ligados a eventos ou não, 
        /// </summary>
        /// <returns></returns>
        private async Task SincronizarDiagnosticosAsync()
        {
            // ToList builds each list as the senders are created, after the event stage has run,
            // so each sender gets the rows pending at that moment.
            IEnviarDiagnosticoService[] enviarProEServidor = new IEnviarDiagnosticoService[]
             {
                    new EnviarDiagnosticoPadraoParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoPadraoService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoPadrao.ToList()
                    ),
                    new EnviarDiagnosticoAgroindustriaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoAgroindustriaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoAgroindustria.ToList()
                    ),
                    new EnviarDiagnosticoApiculturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoApiculturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoApicultura.ToList()
                    ),
                    new EnviarDiagnosticoBovinoculturaCorteParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoBovinoculturaCorteService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoBovinoculturaCorte.ToList()
                    ),
                    new EnviarDiagnosticoGranjaPlusAviculturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoGranjaPlusAviculturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoGranjaPlusAvicultura.ToList()
                    ),
                    new EnviarDiagnosticoGranjaPlusSuinoculturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoGranjaPlusSuinoculturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoGranjaPlusSuinocultura.ToList()
                    ),
                    new EnviarDiagnosticoHorticulturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoHorticulturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoHorticultura.ToList()
                    ),
                    new EnviarDiagnosticoLeiteParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoLeiteService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoLeite.ToList()
                    ),
                    new EnviarDiagnosticoMaisFlorestaPlantadaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoMaisFlorestaPlantadaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoMaisFlorestaPlantada.ToList()
                    ),
                    new EnviarDiagnosticoOvinoculturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoOvinoculturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoOvinocultura.ToList()
                    ),
                    new EnviarDiagnosticoPisciculturaParaServidorService(
                        _repositoryWrapper,
                        _repositoryRestfulWrapper.DiagnosticoPisciculturaService,
                        _contarPendentesParaSincronizarService.ListaDiagnosticoPiscicultura.ToList()
                    ),
                    new EnviarLogParaServidorService(
                        _repositoryWrapper.LogRepository,
                        _repositoryRestfulWrapper.LogRestfulService,
                        _usuarioId, _identificacao
                    )
             };

            foreach (var enviarDiagnosticoService in enviarProEServidor)
            {
                // The success flag is ignored here, so a failing diagnostic or log sender only
                // advances the bar and does not set IsPossuiErroGeral.
                enviarDiagnosticoService.SincronizacaoFinalizada += (isSucesso) => eventoFinalSincronizacaoItem(QtdeParaIncrementarPorVezNaBarraDeProgresso);

                await enviarDiagnosticoService.SincronizarDiagnosticos();
            }
        }

        private async Task SincronizarAcompanhamentosAsync()
        {
            IEnviarDiagnosticoService[] enviarProEServidor = new IEnviarDiagnosticoService[]
             {
                new EnviarAcompanhamentoBovinoculturaCorteParaServidorService(
                    _repositoryWrapper,
                    _repositoryRestfulWrapper.AcompanhamentoBovinoculturaCorteRestfulService,
                    _contarPendentesParaSincronizarService.ListaAcompanhamentoBovinoculturaCorte.ToList()
                )
             };

            foreach (var enviarDiagnosticoService in enviarProEServidor)
            {
                // Same handling as for the diagnostics: each follow-up report advances the bar,
                // and a failure is not recorded.
                enviarDiagnosticoService.SincronizacaoFinalizada += (isSucesso) => eventoFinalSincronizacaoItem(QtdeParaIncrementarPorVezNaBarraDeProgresso);

                await enviarDiagnosticoService.SincronizarDiagnosticos();
            }
        }

        /// <summary>
        /// Public, so it can be run on its own outside SincronizarAsync; it hands the photo and
        /// event repositories to two rule services.
        /// </summary>
        public void AdicionaisDeCorrecao()
        {
            new ExcluirFotosAntigasService().ExecutarRegra(_repositoryWrapper.EventoFotoRepository);
            new ArquivarEventosAntigosIniciadosENaoFinalizadosService().ExecutarRegra(_repositoryWrapper.EventoRepository);
        }
    }
}
