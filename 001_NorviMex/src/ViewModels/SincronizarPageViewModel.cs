/*
 * Shows counts of pending and synchronized events, diagnostics and follow-ups, and runs a two-way
 * synchronization. The constructor fills the six counts through PendentesParaSincronizarService.
 * The sync command writes a log entry, uploads with a progress dialog and refreshes the counts. It
 * then reports the result and downloads the agenda back from the server. On an exception it
 * refreshes the counts again and shows an error, unless the upload's own general error was already
 * shown.
 */
using NorviMex.Core.Repository;
using NorviMex.Core.Service;
using NorviMex.Core.Services.Evento;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Net.NetworkInformation;

namespace NorviMex.ViewModels
{
    public class SincronizarPageViewModel : ViewModelBase
    {
        private int _QtdeTotalEventosParaSincronizar;
        public int QtdeTotalEventosParaSincronizar
        {
            get { return _QtdeTotalEventosParaSincronizar; }
            set { SetProperty(ref _QtdeTotalEventosParaSincronizar, value); }
        }

        private int _QtdeTotalEventosSincronizados;
        public int QtdeTotalEventosSincronizados
        {
            get { return _QtdeTotalEventosSincronizados; }
            set { SetProperty(ref _QtdeTotalEventosSincronizados, value); }
        }

        /// <summary>
        /// Controls whether the diagnostics and follow-up area is shown. It is recomputed from the
        /// four related counts each time the labels refresh.
        /// </summary>
        private bool _IsMostrarAreaAcompanhamento; 
        public bool IsMostrarAreaAcompanhamento
        {
            get { return _IsMostrarAreaAcompanhamento; }
            set { SetProperty(ref _IsMostrarAreaAcompanhamento, value); }
        }

        private int _QtdeTotalDiagnosticosParaSincronizar;
        public int QtdeTotalDiagnosticosParaSincronizar
        {
            get { return _QtdeTotalDiagnosticosParaSincronizar; }
            set { SetProperty(ref _QtdeTotalDiagnosticosParaSincronizar, value); }
        }

        private int _QtdeTotalDiagnosticosSincronizados;
        public int QtdeTotalDiagnosticosSincronizados
        {
            get { return _QtdeTotalDiagnosticosSincronizados; }
            set { SetProperty(ref _QtdeTotalDiagnosticosSincronizados, value); }
        }

        private int _QtdeTotalAcompanhamentoParaSincronizar;
        public int QtdeTotalAcompanhamentoParaSincronizar
        {
            get { return _QtdeTotalAcompanhamentoParaSincronizar; }
            set { SetProperty(ref _QtdeTotalAcompanhamentoParaSincronizar, value); }
        }

        private int _QtdeTotalAcompanhamentoSincronizados;
        public int QtdeTotalAcompanhamentoSincronizados
        {
            get { return _QtdeTotalAcompanhamentoSincronizados; }
            set { SetProperty(ref _QtdeTotalAcompanhamentoSincronizados, value); }
        }

        readonly IPageDialogService _pageDialogService;
        public string ImagemPessoa { get; set; } = Pessoa.Imagem;

        public SincronizarPageViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService) : base(navigationService)
        {
            this._pageDialogService = pageDialogService;
            Title = "Sincronizar";
            // Exceptions here are swallowed, so the page still opens, with zero counts. The
            // command is created before the counts are read, so it exists even when reading them
            // fails.
            try
            {
                BtnSincronizarCommand = new DelegateCommand(SincronizarCommand);
                AtualizarLabels();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the six counts from the service into the bound properties. It is called after
        /// construction, after the upload and after a failure.
        /// </summary>
        private void AtualizarLabels()
        {
            var pendentesParaSincronizar = new PendentesParaSincronizarService(RepositoryWrapper, Pessoa.UsuarioId);

            QtdeTotalEventosParaSincronizar = pendentesParaSincronizar.QtdeTotalEventosParaSincronizar;
            QtdeTotalEventosSincronizados = pendentesParaSincronizar.QtdeTotalEventosSincronizados;
            QtdeTotalDiagnosticosParaSincronizar = pendentesParaSincronizar.QtdeTotalDiagnosticosParaSincronizar;
            QtdeTotalDiagnosticosSincronizados = pendentesParaSincronizar.QtdeTotalDiagnosticosSincronizados;
            QtdeTotalAcompanhamentoParaSincronizar = pendentesParaSincronizar.QtdeTotalAcompanhamentosParaSincronizar;
            QtdeTotalAcompanhamentoSincronizados = pendentesParaSincronizar.QtdeTotalAcompanhamentosSincronizados;

            // True when any diagnostic or follow-up count is above zero. Counts of 0, 0, 2 and 0
            // show the area, and all zeros hide it.
            IsMostrarAreaAcompanhamento = (QtdeTotalDiagnosticosParaSincronizar > 0 || QtdeTotalDiagnosticosSincronizados > 0 || QtdeTotalAcompanhamentoParaSincronizar > 0 || QtdeTotalAcompanhamentoSincronizados > 0);
        }

        public DelegateCommand BtnSincronizarCommand { get; set; }

        /// <summary>
        /// Runs as async void from BtnSincronizarCommand, so nothing awaits it and every failure
        /// must be handled here.
        /// </summary>
        public async void SincronizarCommand()
        {
            // The using declaration disposes the progress dialog when the method exits, including
            // after the catch block.
            using var dialog = Utils.Progress();
            // Declared outside the try so the catch block can check whether the upload already
            // flagged a general error.
            SincronizarDoAppParaServidorService sincronizar = null;
            try
            {
                // The sync attempt is logged for the user before any upload starts.
                RepositoryWrapper.LogRepository.Incluir(LogRepository.MarcadorEnum.Sincronizar
                                                        , Utils.LogGenerico()
                                                        , Pessoa.UsuarioId);
                sincronizar = new SincronizarDoAppParaServidorService(RepositoryWrapper
                                                                                            , await RepositoryRestfulWrapper
                                                                                            , Pessoa.UsuarioId
                                                                                            , Pessoa.PessoaId
                                                                                            , Utils.Identificacao.Value);
                // Each event from the service adds its increment to the dialog's percentage. The
                // total shown depends only on the amounts the service reports.
                sincronizar.eventoFinalSincronizacaoItem += (qtdeProxima) =>
                {
                    dialog.PercentComplete += qtdeProxima;
                };

                await sincronizar.SincronizarAsync();
                // Counts are refreshed right after the upload, before the result message appears.
                AtualizarLabels();

                // IsPossuiErroGeral means the upload finished without throwing but recorded a
                // general failure, so the user is asked to retry.
                if (sincronizar.IsPossuiErroGeral)
                {
                    await _pageDialogService.DisplayAlertAsync("Erro", "Erro ao sincronizar o(s) agendamento(s) realizado(s). Por favor, tente novamente.", "Ok");
                }
                else
                {
                    await _pageDialogService.DisplayAlertAsync("Aviso", "Sincronização terminada.", "Ok");
                }

                // The agenda download still runs after an upload error message. Only an exception
                // skips it.
                dialog.Title = "Atualizando os agendamentos";

                SincronizarDoServidorParaAppService sincronizarServidorApp = new SincronizarDoServidorParaAppService(await RepositoryRestfulWrapper
                                                                                                                     , RepositoryWrapper
                                                                                                                     , Pessoa.PessoaId
                                                                                                                     , Pessoa.UsuarioId);
                await sincronizarServidorApp.AtualizarAsync();

                // Completion is shown only after the download finishes.
                dialog.PercentComplete = 100;
            }
            catch (Exception ex)
            {
                // A failure while rereading the counts is ignored, so the error message below is
                // still shown.
                try
                {
                    AtualizarLabels();
                }
                catch (Exception)
                {
                }
                // The upload's own error was already shown above.
                if (sincronizar?.IsPossuiErroGeral != true)
                    await _pageDialogService.DisplayAlertAsync("Erro", "Erro ao sincronizar o(s) agendamento(s) realizado(s). Por favor, tente novamente.", "Ok");
            }
        }
    }
}
