/*
 * Base for the standard diagnosis screens. On arrival it loads the diagnosis record for the
 * current property link and stores an MD5 fingerprint of its JSON. On leaving it validates the
 * record, saves it with audit data only when the fingerprint differs, and tags the outgoing
 * parameters with the program name.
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
    public abstract class DiagnosticoPadraoViewModelGenerico : DiagnosticoViewModelGenerico
    {
        #region [Fields]
        private educturmadiagnostico _diagnosticopadrao;
        private String _chave;
        #endregion

        public DiagnosticoPadraoViewModelGenerico(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        #region [Properties]
        public educturmadiagnostico DiagnosticoPadrao
        {
            get { return _diagnosticopadrao; }
            set { SetProperty(ref _diagnosticopadrao, value); }
        }
        #endregion

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base call must come first, because it assigns Diagnostico, which the lookup
            // below reads.
            base.OnNavigatedTo(parameters);

            DiagnosticoPadrao = RepositoryWrapper.DiagnosticoPadraoRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();
            // The fingerprint of the loaded state is the reference for detecting edits.
            _chave = DiagnosticoPadrao.ToJson().ToMd5();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoPadraoValidacaoService(DiagnosticoPadrao).ValidarGeral();

            // Any field change alters the JSON and therefore the hash. An untouched record is not
            // written, and its audit fields keep their values.
            if (DiagnosticoPadrao.ToJson().ToMd5() != _chave)
            {
                DiagnosticoPadrao.iseditando = true;
                DiagnosticoPadrao.auditoriadatahora = DateTime.Now;
                DiagnosticoPadrao.auditoriausuarioid = Pessoa.UsuarioId;

                RepositoryWrapper.DiagnosticoPadraoRepository.Alterar(DiagnosticoPadrao);
            }

            // Added before the base call, which then also adds "DiagnosticoPoco" to the same
            // parameters.
            parameters.Add("Programa", "DIAGNÓSTICO PADRÃO");

            base.OnNavigatedFrom(parameters);
        }
    }
}
