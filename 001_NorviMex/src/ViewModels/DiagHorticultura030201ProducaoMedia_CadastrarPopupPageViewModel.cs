/*
 * Edits one average-production record in a popup. OnNavigatedTo takes the record from the "Item"
 * parameter. Save then inserts or updates it through the repository, depending on its id, confirms
 * with an alert and goes back with a "Popup" parameter, which makes the list page reload without
 * running its base navigation.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura030201ProducaoMedia_CadastrarPopupPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only to show the confirmation after a save.
        /// </summary>
        readonly IPageDialogService _pageDialogService;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        private educturmadiagnosticohorticulturaproducaomedia _item;
        public educturmadiagnosticohorticulturaproducaomedia Item
        {
            get { return _item; }
            set { SetProperty(ref _item, value); }
        }

        public DiagHorticultura030201ProducaoMedia_CadastrarPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);
            _pageDialogService = pageDialogService;
        }

        public async void SalvarComando()
        {
            // An id of 0 means the record has not been stored yet, as for those built by the list
            // page's add command; otherwise it is updated.
            if (Item.diagnosticohorticulturaproducaomediaid == 0)
            {
                RepositoryWrapper.DiagnosticoHorticulturaProducaoMediaRepository.Incluir(Item);
            }
            else
            {
                RepositoryWrapper.DiagnosticoHorticulturaProducaoMediaRepository.Alterar(Item);
            }

            // Awaited, so navigation back waits until the user dismisses the alert.
            await _pageDialogService.DisplayAlertAsync("Alerta", "Item cadastrado com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters()
            {
                {"Popup","CadastrarProducaoMedia" }
            });
        }
        public async void CancelarComando()
        {
            // The "Popup" key makes the list page only reload its list, as after a save.
            await NavigationService.GoBackAsync(new NavigationParameters() { { "Popup", "CadastrarProducaoMedia" } });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The as cast gives null if the value under "Item" is not this record type.
            Item = parameters["Item"] as educturmadiagnosticohorticulturaproducaomedia;
        }
    }
}
