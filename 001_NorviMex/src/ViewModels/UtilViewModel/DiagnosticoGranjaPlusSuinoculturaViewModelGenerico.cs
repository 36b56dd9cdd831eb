/*
 * Tracks edits to the swine diagnostic between entering and leaving the page. Entry reads the
 * record linked to Diagnostico's educturmapessoapropriedadeid and fingerprints it. Exit validates
 * the record; if the fingerprint differs, it marks the record as being edited, stamps it with the
 * time and user, and saves it. It then adds the program label and defers to the base.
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
    public abstract class DiagnosticoGranjaPlusSuinoculturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoGranjaPlusSuinoculturaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticogranjaplussuinocultura _DiagnosticoSuinocultura;
        public educturmadiagnosticogranjaplussuinocultura DiagnosticoSuinocultura
        {
            get
            {
                return _DiagnosticoSuinocultura;
            }
            set { SetProperty(ref _DiagnosticoSuinocultura, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Among several matching records, the last one wins.
            DiagnosticoSuinocultura = RepositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoSuinocultura.ToJson().ToMd5();
        }
        /// <summary>
        /// Holds the arrival fingerprint. It is compared with a hash recomputed after validation,
        /// so changes made by validation also trigger a save.
        /// </summary>
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoSuinoculturaValidacaoService(DiagnosticoSuinocultura). ValidarGeral();
            
            if (DiagnosticoSuinocultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoSuinocultura.iseditando = true;
                DiagnosticoSuinocultura.auditoriadatahora = DateTime.Now;
                DiagnosticoSuinocultura.auditoriausuarioid = Pessoa.UsuarioId;
                // Runs only in the changed branch, after the flags are set, so those flags are
                // stored too.
                RepositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.Alterar(DiagnosticoSuinocultura);
            }

            // Added to the parameters before base.OnNavigatedFrom receives them.
            parameters.Add("Programa", "SUINOCULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
