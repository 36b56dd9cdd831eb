/*
 * Adds or edits one pasture record in a modal popup. OnNavigatedTo takes the record from the
 * "Pastagem" parameter. SalvarComando inserts the record when its id is 0 and updates it
 * otherwise, then confirms with an alert and goes back. Both exits pass "Popup" =
 * "CadastrarPastagem", which makes the list page skip its base arrival logic but still reload its
 * pastures.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.XamarinSqLite.Repository;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0317Caracterizacao_CadastrarPopupPageViewModel : ViewModelBase
    {
        #region Propriedades

        private readonly IPageDialogService _pageDialogService;

        #endregion

        #region Commands

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        #endregion

        #region Construtor

        public DiagBoviCorte0317Caracterizacao_CadastrarPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);

            _pageDialogService = pageDialogService;
        }

        private educturmadiagnosticobovinoculturacortepastagem _pastagem;
        public educturmadiagnosticobovinoculturacortepastagem Pastagem
        {
            get { return _pastagem; }
            set { SetProperty(ref _pastagem, value); }
        }

        public async void SalvarComando()
        {
            // An id of 0 marks a record that has never been stored, such as one built by the list
            // page's add command. Any other id is updated.
            if (Pastagem.diagnosticobovinoculturacortepastagemid == 0)
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCortePastagemRepository.Incluir(Pastagem);
            }
            else
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCortePastagemRepository.Alterar(Pastagem);
            }

            // Awaited before going back, so the popup stays open until the alert is dismissed.
            await _pageDialogService.DisplayAlertAsync("Alerta", "Pastagem cadastrada com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarPastagem" } });
        }

        public async void CancelarComando()
        {
            // Writes nothing to storage. The list page still reloads from the repository on
            // return.
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarPastagem" } });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The parameter key is "Pastagem", the name of this property.
            Pastagem = parameters[nameof(Pastagem)] as educturmadiagnosticobovinoculturacortepastagem;
        }



        #endregion
    }
}
