/*
 * Loads, checks and conditionally saves the horticulture diagnostic around a page visit. On
 * arrival it selects the last matching record and hashes its JSON. On departure it validates the
 * record, saves it with iseditando and the audit fields set if the hash changed, and passes the
 * program name on through the navigation parameters.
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
    public abstract class DiagnosticoHorticulturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoHorticulturaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticohorticultura _diagnosticohorticultura;
        public educturmadiagnosticohorticultura DiagnosticoHorticultura
        {
            get
            {
                return _diagnosticohorticultura;
            }
            set { SetProperty(ref _diagnosticohorticultura, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Depends on the base call above having run, since the filter reads Diagnostico. If
            // nothing matches, the property is left null.
            DiagnosticoHorticultura = RepositoryWrapper.DiagnosticoHorticulturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoHorticultura.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoHorticulturaValidacaoService(DiagnosticoHorticultura).ValidarGeral();
            
            // Hashes of unchanged data are equal, so leaving an untouched page skips the write
            // entirely. Any field difference changes the JSON and therefore the hash.
            if (DiagnosticoHorticultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoHorticultura.iseditando = true;
                DiagnosticoHorticultura.auditoriadatahora = DateTime.Now;
                DiagnosticoHorticultura.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoHorticulturaRepository.Alterar(DiagnosticoHorticultura);
            }

            // Placed before the base call so the label is in the parameters the base receives.
            parameters.Add("Programa", "HORTICULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
