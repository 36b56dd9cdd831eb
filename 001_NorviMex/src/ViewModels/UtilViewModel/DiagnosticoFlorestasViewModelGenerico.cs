/*
 * Binds the planted-forest diagnostic to the page for the length of a visit. Entering loads the
 * last record whose educturmapessoapropriedadeid equals the one on Diagnostico and records an MD5
 * of its JSON. Leaving runs validation, compares a fresh hash with the stored one, and saves
 * through the same repository only when they differ.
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
    public abstract class DiagnosticoFlorestasViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoFlorestasViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticomaisflorestaplantada _diagnosticoFlorestas;
        public educturmadiagnosticomaisflorestaplantada DiagnosticoFlorestas
        {
            get
            {
                return _diagnosticoFlorestas;
            }
            set { SetProperty(ref _diagnosticoFlorestas, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            DiagnosticoFlorestas = RepositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            // Taken once per visit; a later OnNavigatedTo replaces it, so only edits since the
            // latest arrival are detected.
            _chave = DiagnosticoFlorestas.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoFlorestasValidacaoService(DiagnosticoFlorestas).ValidarGeral();
            
            if (DiagnosticoFlorestas.ToJson().ToMd5() != _chave)
            {
                DiagnosticoFlorestas.iseditando = true;
                DiagnosticoFlorestas.auditoriadatahora = DateTime.Now;
                // The audit fields are written after the comparison, so they never change which
                // branch is taken, but they are persisted by Alterar below.
                DiagnosticoFlorestas.auditoriausuairoid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.Alterar(DiagnosticoFlorestas);
            }

            // Added ahead of base.OnNavigatedFrom so the base receives the program label.
            parameters.Add("Programa", "FLORESTA PLANTADA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
