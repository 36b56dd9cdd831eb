/*
 * Base for herd-category follow-up screens. On navigation it reads the category id, loads the last
 * product record for that category and wraps it in a MovimentacaoRebanhoViewModel that derived
 * pages bind to, then builds the page title from its category.
 */
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel.Acompanhamento
{
    public abstract class AcompanhamentoCategoriaViewModelGenerico : ViewModelBase
    {
        #region [Fields]
        protected readonly IPageDialogService _pageDialogService;
        protected Boolean _isPreenchido;
        #endregion

        #region [Properties]
        public Int32 acompbovcortecategoriaid { get; set; }
        public MovimentacaoRebanhoViewModel MovimentacaoRebanhoViewModel { get; set; }
        #endregion

        public AcompanhamentoCategoriaViewModelGenerico(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The flag is reset on each arrival, so a page starts unfilled every time it is shown.
            _isPreenchido = false;

            base.OnNavigatedTo(parameters);

            acompbovcortecategoriaid = parameters["acompbovcortecategoriaid"].ToInt32();

            // Loads every record and filters in memory. LastOrDefault takes the last match in
            // repository order, and gives null when no record matches.
            educateracompanhamentomaisinovacaoproduto EducAterAcompanhamentoMaisInovacaoProduto = RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.acompbovcortecategoriaid == acompbovcortecategoriaid).LastOrDefault();

            MovimentacaoRebanhoViewModel = new MovimentacaoRebanhoViewModel(EducAterAcompanhamentoMaisInovacaoProduto);

            // A category "X" gives the title "X (Categoria)".
            Title = $"{MovimentacaoRebanhoViewModel.categoria} (Categoria)";
        }
    }
}
