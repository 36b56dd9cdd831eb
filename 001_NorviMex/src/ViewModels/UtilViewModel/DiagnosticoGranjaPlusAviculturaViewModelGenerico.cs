/*
 * Manages the poultry diagnostic during a farm visit. OnNavigatedTo loads the matching record and
 * stores a hash of its JSON in _chave. OnNavigatedFrom validates the record, persists it through
 * Alterar only when the hash differs, and adds the program name before handing the parameters to
 * the base.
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
    public abstract class DiagnosticoGranjaPlusAviculturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoGranjaPlusAviculturaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticogranjaplusavicultura _diagnosticoAvicultura;
        public educturmadiagnosticogranjaplusavicultura DiagnosticoAvicultura
        {
            get
            {
                return _diagnosticoAvicultura;
            }
            set { SetProperty(ref _diagnosticoAvicultura, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Runs after the base call because it reads Diagnostico. The record kept is the last
            // match in repository order, or null when nothing matches.
            DiagnosticoAvicultura = RepositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoAvicultura.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoAviculturaValidacaoService(DiagnosticoAvicultura).ValidarGeral();
            
            // Opening and leaving without touching a field gives identical JSON, equal hashes and
            // no save. Changing one answer alters the JSON and triggers the update.
            if (DiagnosticoAvicultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoAvicultura.iseditando = true;
                DiagnosticoAvicultura.auditoriadatahora = DateTime.Now;
                DiagnosticoAvicultura.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.Alterar(DiagnosticoAvicultura);
            }

            parameters.Add("Programa", "AVICULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
