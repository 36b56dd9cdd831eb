/*
 * Edits one answer row handed over by the list page and stores it. Saving inserts the row when its
 * id is 0 and updates it otherwise, shows a confirmation, then goes back with a "Popup" parameter.
 * Cancelling goes back with the same parameter without touching the repository, so the list page
 * reloads in both cases.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura030202QuantoEPI_CadastrarPopupPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;
        private educturmadiagnosticohorticulturaopcaoresposta _item;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        public DiagHorticultura030202QuantoEPI_CadastrarPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);

            _pageDialogService = pageDialogService;
        }

        public educturmadiagnosticohorticulturaopcaoresposta Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }

        public async void SalvarComando()
        {
            // An id of 0 marks a row not yet stored; any other id is written over the existing row
            // with Alterar.
            if (Item.diagnosticohorticulturaopcaorespostaid == 0)
                RepositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.Incluir(Item);
            else
                RepositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.Alterar(Item);

            await _pageDialogService.DisplayAlertAsync("Alerta", "Item cadastrado com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarOpcao" } });
        }

        public async void CancelarComando()
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarOpcao" } });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The as cast yields null instead of throwing when the "Item" value is of another
            // type.
            Item = parameters["Item"] as educturmadiagnosticohorticulturaopcaoresposta;
        }
    }
}
