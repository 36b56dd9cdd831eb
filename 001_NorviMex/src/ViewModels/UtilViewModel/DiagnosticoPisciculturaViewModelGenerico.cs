/*
 * Base for the fish-farming diagnosis screens. It follows the same load, fingerprint and
 * save-on-change cycle as the standard diagnosis, but works on the fish-farming record and its
 * repository. The outgoing parameters are labelled "PISCICULTURA".
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.Helpers;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.XamarinSqLite.Repository;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoPisciculturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        #region [Fields]
        private educturmadiagnosticopiscicultura _diagnosticoPiscicultura;
        private String _chave;
        #endregion

        public DiagnosticoPisciculturaViewModelGenerico(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        #region [Properties]
        public educturmadiagnosticopiscicultura DiagnosticoPiscicultura
        {
            get { return _diagnosticoPiscicultura; }
            set { SetProperty(ref _diagnosticoPiscicultura, value); }
        }
        #endregion

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Runs first so that Diagnostico is set before the record lookup uses its
            // educturmapessoapropriedadeid.
            base.OnNavigatedTo(parameters);

            // Picks the last stored record that matches the current property link.
            DiagnosticoPiscicultura = RepositoryWrapper.DiagnosticoPisciculturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();
            // The MD5 of the serialized record, taken at load time, is compared again on leaving.
            _chave = DiagnosticoPiscicultura.ToJson().ToMd5();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Validation runs on every departure, whether or not anything changed.
            new DiagnosticoPisciculturaValidacaoService(DiagnosticoPiscicultura).ValidarGeral();

            // Only a changed hash leads to marking the record as being edited, stamping the time
            // and user, and writing it.
            if (DiagnosticoPiscicultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoPiscicultura.iseditando = true;
                DiagnosticoPiscicultura.auditoriadatahora = DateTime.Now;
                DiagnosticoPiscicultura.auditoriausuarioid = Pessoa.UsuarioId;

                RepositoryWrapper.DiagnosticoPisciculturaRepository.Alterar(DiagnosticoPiscicultura);
            }

            parameters.Add("Programa", "PISCICULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }
}
