/*
 * Loads the dairy-cattle diagnostic for the current property link when the page is entered and
 * hashes its JSON. On leaving, it validates the record and, if the hash changed, flags it with
 * iseditando and saves it; no audit time or user is set here.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoLeiteViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoLeiteViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticoleite _diagnosticoleite;
        public educturmadiagnosticoleite DiagnosticoLeite
        {
            get
            {
                return _diagnosticoleite;
            }
            set { SetProperty(ref _diagnosticoleite, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Uses the last record matching the base Diagnostico's link; if none matches, the
            // result is null.
            DiagnosticoLeite = RepositoryWrapper.DiagnosticoLeiteRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoLeite.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite). ValidarGeral();
            
            // The validation call above runs first, so any edits it makes are part of this
            // comparison.
            if (DiagnosticoLeite.ToJson().ToMd5() != _chave)
            {
                DiagnosticoLeite.iseditando = true;
                RepositoryWrapper.DiagnosticoLeiteRepository.Alterar(DiagnosticoLeite);
            }

            // Added before the base receives the parameters.
            parameters.Add("Programa", "BOVINOCULTURA DE LEITE");

            base.OnNavigatedFrom(parameters);
        }
    }

}
