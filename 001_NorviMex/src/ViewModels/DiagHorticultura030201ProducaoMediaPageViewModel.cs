/*
 * Shows the average-production records of the open DiagnosticoHorticultura and opens a modal
 * cadastrar popup to add one or edit one. Each arrival reloads the list through CarregarListagem.
 * A return from the popup carries a "Popup" parameter, which skips the base navigation handling
 * but still reloads, so saved changes appear. Leaving the page stores CalculaSituacao in
 * situacao_0201.
 */
using NorviMex.Core.Models;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura030201ProducaoMediaPageViewModel : DiagnosticoHorticulturaViewModelGenerico
    {
        private ObservableCollection<educturmadiagnosticohorticulturaproducaomedia> _Listagem;
        public ObservableCollection<educturmadiagnosticohorticulturaproducaomedia> Listagem
        {
            get { return _Listagem; }
            set { SetProperty(ref _Listagem, value); }
        }

        public DiagHorticultura030201ProducaoMediaPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            // The typed command receives the tapped list item.
            BtnVisualizarEventoCommand = new DelegateCommand<educturmadiagnosticohorticulturaproducaomedia>(ComandoVisualizarEvento);

            BtnAdicionarCommand = new DelegateCommand(ComandoAdicionar);
        }

        public DelegateCommand<educturmadiagnosticohorticulturaproducaomedia> BtnVisualizarEventoCommand { get; set; }
        public async void ComandoVisualizarEvento(educturmadiagnosticohorticulturaproducaomedia item)
        {
            // Hands the tapped record itself to the popup; it is a reference type, so edits act on
            // the instance shown in the list.
            await NavigationService.NavigateAsync("DiagHorticultura030201ProducaoMedia_CadastrarPopupPage", new NavigationParameters()
            {
                { "Item" , item }
            }, true);
        }

        public DelegateCommand BtnAdicionarCommand { get; set; }
        public async void ComandoAdicionar()
        {
            await NavigationService.NavigateAsync("DiagHorticultura030201ProducaoMedia_CadastrarPopupPage", new NavigationParameters()
            {
                { "Item" , new educturmadiagnosticohorticulturaproducaomedia() { diagnosticohorticulturaid = DiagnosticoHorticultura.diagnosticohorticulturaid } }
            }, true);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Popup returns carry the "Popup" key; they bypass base handling and only reload the
            // list.
            if (!parameters.ContainsKey("Popup"))
                base.OnNavigatedTo(parameters);

            // Runs on every arrival, including popup returns, so inserts and updates show up at
            // once.
            CarregarListagem();
        }

        public void CarregarListagem()
        {
            // Keeps only records whose diagnosticohorticulturaid matches the open diagnostic.
            Listagem = RepositoryWrapper.DiagnosticoHorticulturaProducaoMediaRepository
              .ObterTodos()
              .Where(c => c.diagnosticohorticulturaid == DiagnosticoHorticultura.diagnosticohorticulturaid)
              .ToObservableCollection();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // This sub-page writes situacao_0201, which is separate from situacao_02 used by the
            // production page; it is stored before the base call.
            DiagnosticoHorticultura.situacao_0201 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            // One flag, always true; there is no validation service here, unlike the BoviCorte
            // pages.
            return new bool[1] { true};
        }
    }
}
