/*
 * Edits or creates one professional-training answer row in a popup. The constructor loads the
 * selectable options once from the option repository, filtered to question code
 * "formacaoprofissional". Saving stamps that code on the row, inserts the row when its id is 0 or
 * updates it otherwise, and confirms with an alert. It then goes back with a "Popup" parameter,
 * which the list page uses to reload without its base arrival handling. Cancelling goes back the
 * same way and stores nothing.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPageViewModel : ViewModelBase
    {
        private readonly IPageDialogService _pageDialogService;
        private educturmadiagnosticohorticulturaopcaoresposta _item;

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        public List<educturmadiagnosticohorticulturaopcao> Opcoes { get; set; }

        public DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);

            // ToList takes a snapshot once per popup instance, not on navigation.
            Opcoes = RepositoryWrapper.DiagnosticoHorticulturaOpcaoRepository.ObterTodos().Where(c => c.codigopergunta == "formacaoprofissional")
                .ToList();

            _pageDialogService = pageDialogService;
        }

        public educturmadiagnosticohorticulturaopcaoresposta Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }

        public async void SalvarComando()
        {
            // Stamped before storing, so a row created with only a diagnostic id matches the list
            // page's "formacaoprofissional" filter.
            Item.codigopergunta = "formacaoprofissional"; 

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
            Item = parameters["Item"] as educturmadiagnosticohorticulturaopcaoresposta;
        }
    }
}
