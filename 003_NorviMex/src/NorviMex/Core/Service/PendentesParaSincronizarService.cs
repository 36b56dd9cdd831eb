/*
 * Counts what this user still has to send to the server and what has already been sent, across
 * events, eleven diagnostic tables and one follow-up table. The constructor builds one pending
 * query per table for the user. The ParaSincronizar totals count those stored queries, while the
 * Sincronizados totals open a new query on every read. SincronizarDoAppParaServidorService uses
 * the pending queries both to size its progress steps and as the lists of rows it sends.
 */
using NorviMex.Core.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Service
{
    public class PendentesParaSincronizarService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly int _usuarioid;

        public PendentesParaSincronizarService(RepositoryWrapper repositoryWrapper, int usuarioId)
        {
            _repositoryWrapper = repositoryWrapper;
            _usuarioid = usuarioId;

            // TableQuery from sqlite-net is deferred, so nothing is read here. Each later Count()
            // or enumeration runs the query again and reflects the table at that moment, not at
            // construction.
            Eventos = repositoryWrapper.EventoRepository.ObterTodosEventosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoPadrao = repositoryWrapper.DiagnosticoPadraoRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoAgroindustria = repositoryWrapper.DiagnosticoAgroindustriaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoApicultura = repositoryWrapper.DiagnosticoApiculturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoBovinoculturaCorte = repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoMaisFlorestaPlantada = repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoGranjaPlusAvicultura = repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoGranjaPlusSuinocultura = repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoHorticultura = repositoryWrapper.DiagnosticoHorticulturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoLeite = repositoryWrapper.DiagnosticoLeiteRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoOvinocultura = repositoryWrapper.DiagnosticoOvinoculturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            ListaDiagnosticoPiscicultura = repositoryWrapper.DiagnosticoPisciculturaRepository.ObterTodosDiagnosticosPendentesParaSincronizar(usuarioId);
            // The follow-up query comes from the EducAterAcompanhamentoMaisInovacao repository,
            // and it feeds both the follow-up counts and the follow-up sender.
            ListaAcompanhamentoBovinoculturaCorte = repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodosPendentesParaSincronizar(usuarioId);
        }

        /// <summary>
        /// Runs a COUNT on the stored pending-event query each time it is read.
        /// </summary>
        public int QtdeTotalEventosParaSincronizar =>
            Eventos.Count();

        /// <summary>
        /// Opens a new query on every read; no list of sent events is kept.
        /// </summary>
        public int QtdeTotalEventosSincronizados =>
            _repositoryWrapper.EventoRepository.ObterTodosEventosSincronizados(_usuarioid).Count();
        /// <summary>
        /// Sums the eleven pending diagnostic queries, the standard one included, each as a
        /// separate count against its table. For example, 2 standard and 3 dairy pending with the
        /// rest empty gives 5.
        /// </summary>
        public int QtdeTotalDiagnosticosParaSincronizar =>
                ListaDiagnosticoPadrao.Count() +
                ListaDiagnosticoAgroindustria.Count() +
                ListaDiagnosticoApicultura.Count() +
                ListaDiagnosticoBovinoculturaCorte.Count() +
                ListaDiagnosticoMaisFlorestaPlantada.Count() +
                ListaDiagnosticoGranjaPlusAvicultura.Count() +
                ListaDiagnosticoGranjaPlusSuinocultura.Count() +
                ListaDiagnosticoHorticultura.Count() +
                ListaDiagnosticoLeite.Count() +
                ListaDiagnosticoOvinocultura.Count() +
                ListaDiagnosticoPiscicultura.Count();

        /// <summary>
        /// Covers the same eleven tables as the pending sum but queries the sent rows afresh, so
        /// each read of this property costs eleven queries.
        /// </summary>
        public int QtdeTotalDiagnosticosSincronizados =>
                _repositoryWrapper.DiagnosticoPadraoRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoAgroindustriaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoApiculturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoHorticulturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoLeiteRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoOvinoculturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count() +
                _repositoryWrapper.DiagnosticoPisciculturaRepository.ObterTodosDiagnosticosSincronizados(_usuarioid).Count();
        /// <summary>
        /// Counts pending follow-ups from the single follow-up query.
        /// </summary>
        public int QtdeTotalAcompanhamentosParaSincronizar =>
                ListaAcompanhamentoBovinoculturaCorte.Count();

        /// <summary>
        /// Sent follow-ups, queried again on each read.
        /// </summary>
        public int QtdeTotalAcompanhamentosSincronizados =>
                _repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodosSincronizados(_usuarioid).Count();
        /// <summary>
        /// Adds pending diagnostics and events only; pending follow-ups are not part of this total.
        /// For example, 3 diagnostics, 2 events and 4 follow-ups give 5.
        /// </summary>
        public int QtdeTotal => QtdeTotalDiagnosticosParaSincronizar + QtdeTotalEventosParaSincronizar;

        /// <summary>
        /// Pending events for the user. The event sync loop enumerates this query, which reads the
        /// table at that time.
        /// </summary>
        public TableQuery<Models.Evento> Eventos { get; }

        /// <summary>
        /// The Lista properties hold the per-table pending queries; the diagnostic and follow-up
        /// senders receive them as lists, built when the senders are created.
        /// </summary>
        public TableQuery<Models.educturmadiagnostico> ListaDiagnosticoPadrao { get; }
        public TableQuery<Models.educturmadiagnosticoagroindustria> ListaDiagnosticoAgroindustria { get; }
        public TableQuery<Models.educturmadiagnosticoapicultura> ListaDiagnosticoApicultura { get; }
        public TableQuery<Models.educturmadiagnosticobovinoculturacorte> ListaDiagnosticoBovinoculturaCorte { get; }
        public TableQuery<Models.educturmadiagnosticomaisflorestaplantada> ListaDiagnosticoMaisFlorestaPlantada { get; }
        public TableQuery<Models.educturmadiagnosticogranjaplussuinocultura> ListaDiagnosticoGranjaPlusSuinocultura { get; }
        public TableQuery<Models.educturmadiagnosticogranjaplusavicultura> ListaDiagnosticoGranjaPlusAvicultura { get; }
        public TableQuery<Models.educturmadiagnosticohorticultura> ListaDiagnosticoHorticultura { get; }
        public TableQuery<Models.educturmadiagnosticoleite> ListaDiagnosticoLeite { get; }
        public TableQuery<Models.educturmadiagnosticoovinocultura> ListaDiagnosticoOvinocultura { get; }
        public TableQuery<Models.educturmadiagnosticopiscicultura> ListaDiagnosticoPiscicultura { get; }
        public TableQuery<Models.Sqlite.Acompanhamento.educateracompanhamentomaisinovacao> ListaAcompanhamentoBovinoculturaCorte { get; }
    }
}
