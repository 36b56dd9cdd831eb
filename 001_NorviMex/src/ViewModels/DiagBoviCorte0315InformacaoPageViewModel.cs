/*
 * Hosts the category section of a cattle diagnostic. Each category button opens the category popup
 * for the record that matches this diagnostic and that category text, and it creates and stores
 * that record first when none exists. Leaving the page stores CalculaSituacao's result in
 * situacao_15. Preenchimentos returns the checks from Validar15 for the current diagnostic.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Linq;
using Xamarin.Forms;


namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0315InformacaoPageViewModel : UtilViewModel.DiagnosticoBovCorteViewModelGenerico
    {
        #region Propriedades


        #endregion

        #region Commands

        public Command<string> BtnCadastroCategoriaPopup { get; set; }

        #endregion

        #region Construtor

        public DiagBoviCorte0315InformacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            BtnCadastroCategoriaPopup = new Command<string>(CadastroCategoriaPopupComando);

        }

        /// <summary>
        /// SingleOrDefault returns null when no record matches and throws when more than one does.
        /// The new record is inserted before navigating, so the popup always receives a stored
        /// record; that is why the popup saves with Alterar. Navigation here is non-modal and has
        /// no animation.
        /// </summary>
        public async void CadastroCategoriaPopupComando(string categoria)
        {
            var categorias = RepositoryWrapper.DiagnosticoBovinoculturaCorteCategoriaRepository.ObterTodos().Where(c => c.diagnosticocorteid == DiagnosticoBovinoculturaCorte.diagnosticocorteid && c.categoria == categoria).SingleOrDefault();
            if (categorias == null)
            {
                categorias = new educturmadiagnosticobovinoculturacortecategoria()
                {
                    categoria = categoria,
                    diagnosticocorteid = DiagnosticoBovinoculturaCorte.diagnosticocorteid
                };

                RepositoryWrapper.DiagnosticoBovinoculturaCorteCategoriaRepository.Incluir(categorias);
            }

            await NavigationService.NavigateAsync("DiagBoviCorte0315InformacaoCategoriaPopupPage", new NavigationParameters { { "Categoria", categorias } }, useModalNavigation: false, animated: false);
        }


        /// <summary>
        /// The return from the popup carries a "Popup" parameter, and in that case
        /// base.OnNavigatedTo is skipped. Only an arrival without that key runs it.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Popup"))
            {
                switch (parameters["Popup"] as string)
                {
                    case "CadastrarCategoria":
                        break;
                }
            }
            else
            {
                base.OnNavigatedTo(parameters);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Assigned before base.OnNavigatedFrom runs, so the value is already on the diagnostic
            // at that point.
            DiagnosticoBovinoculturaCorte.situacao_15 = CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            var valida = new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte);
            return valida.Validar15();
        }

        #endregion
    }
}
