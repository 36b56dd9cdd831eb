/*
 * Keeps the apiculture diagnostic in step with storage across navigation. On arrival it fetches
 * the last matching record for the base Diagnostico and hashes its JSON into _chave. On leaving it
 * validates the record, writes it back only if it changed, and tags the outgoing parameters with
 * the program name.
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
    public abstract class DiagnosticoApiculturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoApiculturaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticoapicultura _diagnosticoApicultura;
        public educturmadiagnosticoapicultura DiagnosticoApicultura
        {
            get
            {
                return _diagnosticoApicultura;
            }
            set { SetProperty(ref _diagnosticoApicultura, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            DiagnosticoApicultura = RepositoryWrapper.DiagnosticoApiculturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoApicultura.ToJson().ToMd5();
        }
        /// <summary>
        /// Set only in OnNavigatedTo. If the user edits nothing, the JSON, and so the hash on exit,
        /// is the same and no write happens.
        /// </summary>
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoApiculturaValidacaoService(DiagnosticoApicultura).ValidarGeral();
            
            // iseditando and the audit fields are set only in this branch, just before Alterar
            // persists the record.
            if (DiagnosticoApicultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoApicultura.iseditando = true;
                DiagnosticoApicultura.auditoriadatahora = DateTime.Now;
                DiagnosticoApicultura.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoApiculturaRepository.Alterar(DiagnosticoApicultura);
            }

            // Added before the base call so the parameters it receives already hold this entry.
            parameters.Add("Programa", "APICULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
