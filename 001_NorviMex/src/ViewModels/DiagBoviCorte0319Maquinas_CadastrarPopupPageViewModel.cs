/*
 * Edits one machine record in a popup. OnNavigatedTo takes the record from the "Maquinas"
 * parameter. Save sets its tipo and then either inserts or updates it through the repository,
 * shows a confirmation and goes back. Both save and cancel return with a "Popup" parameter, and
 * the list page reacts to that parameter by reloading without re-running its base navigation.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0319Maquinas_CadastrarPopupPageViewModel : ViewModelBase
    {
        readonly IPageDialogService _pageDialogService;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        private educturmadiagnosticobovinoculturacortebenfeitoriamaquina _benfeitoria;
        public educturmadiagnosticobovinoculturacortebenfeitoriamaquina Benfeitoria
        {
            get { return _benfeitoria; }
            set { SetProperty(ref _benfeitoria, value); }
        }

        public DiagBoviCorte0319Maquinas_CadastrarPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);
            _pageDialogService = pageDialogService;
        }

        public async void SalvarComando()
        {
            // Every record saved here gets this tipo, whether it is new or already stored.
            Benfeitoria.tipo = "maquinaequipamento";
            // An id of 0 marks a record not yet stored, such as one created by the list page's add
            // command; any other id is updated in place.
            if (Benfeitoria.diagnosticobovinoculturacortebenfeitoriamaquinaid == 0)
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.Incluir(Benfeitoria);
            }
            else
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.Alterar(Benfeitoria);
            }

            // Awaited, so the popup closes only after the user dismisses the alert.
            await _pageDialogService.DisplayAlertAsync("Alerta", "Cadastrada realizado com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters()
            {
                {"Popup","CadastrarMaquinas" }
            });
        }
        public async void CancelarComando()
        {
            // Returns with the same "Popup" value as a save, so the list page also just reloads
            // after a cancel.
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarMaquinas" } });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The as cast yields null if the value under "Maquinas" is not this record type.
            Benfeitoria = parameters["Maquinas"] as educturmadiagnosticobovinoculturacortebenfeitoriamaquina;
        }
    }
}
