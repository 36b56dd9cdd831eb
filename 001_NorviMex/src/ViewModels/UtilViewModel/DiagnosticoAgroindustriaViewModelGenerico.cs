/*
 * Loads the agroindustry diagnostic record for the current property link when the page opens and
 * keeps an MD5 of its JSON. On leaving, it validates the record and saves it only when that hash
 * has changed. OnNavigatedTo must run first, since it sets both the record and the hash that
 * OnNavigatedFrom compares.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoAgroindustriaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoAgroindustriaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticoagroindustria _diagnosticoAgroindustria;
        public educturmadiagnosticoagroindustria DiagnosticoAgroindustria
        {
            get
            {
                return _diagnosticoAgroindustria;
            }
            set { SetProperty(ref _diagnosticoAgroindustria, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Runs after the base call and filters on Diagnostico.educturmapessoapropriedadeid. If
            // several records match, the last in ObterTodos order wins, and no match gives null.
            DiagnosticoAgroindustria = RepositoryWrapper.DiagnosticoAgroindustriaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoAgroindustria.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoAgroindustriaValidacaoService(DiagnosticoAgroindustria). ValidarGeral();
            
            // Validation has already run on every exit, so any changes it makes count as edits.
            // The audit stamps below are set after this check and are stored by Alterar.
            if (DiagnosticoAgroindustria.ToJson().ToMd5() != _chave)
            {
                DiagnosticoAgroindustria.iseditando = true;
                DiagnosticoAgroindustria.auditoriadatahora = DateTime.Now;
                DiagnosticoAgroindustria.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoAgroindustriaRepository.Alterar(DiagnosticoAgroindustria);
            }

            parameters.Add("Programa", "AGROINDÚSTRIA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
