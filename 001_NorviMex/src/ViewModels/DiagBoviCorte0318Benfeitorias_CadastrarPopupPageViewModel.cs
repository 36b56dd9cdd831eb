/*
 * Adds or edits one record of the benfeitoria list in a modal popup. OnNavigatedTo takes the
 * record from the "Benfeitoria" parameter, and valoritemStr forwards typed text straight into its
 * valoritem. SalvarComando sets tipo, inserts or updates by id, confirms and goes back. Both exits
 * pass "Popup" = "CadastrarBenfeitoria", so the list page reloads without rerunning its base
 * arrival logic.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.XamarinSqLite.Repository;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0318Benfeitorias_CadastrarPopupPageViewModel : ViewModelBase
    {
        #region Propriedades

        private readonly IPageDialogService _pageDialogService;

        #endregion

        #region Commands

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        #endregion

        #region Construtor

        public DiagBoviCorte0318Benfeitorias_CadastrarPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);

            _pageDialogService = pageDialogService;
        }

        private educturmadiagnosticobovinoculturacortebenfeitoriamaquina _benfeitoria;
        public educturmadiagnosticobovinoculturacortebenfeitoriamaquina Benfeitoria
        {
            get { return _benfeitoria; }
            set { SetProperty(ref _benfeitoria, value); }
        }

        private string _valoritemStr;

        /// <summary>
        /// The setter writes into Benfeitoria, so OnNavigatedTo must set Benfeitoria before any
        /// value is bound here.
        /// </summary>
        public string valoritemStr
        {
            get { return _valoritemStr; }
            set { SetProperty(ref _valoritemStr, value); Benfeitoria.valoritem = value; }
        }


        public async void SalvarComando()
        {
            // tipo is set on every save, new or edited, before the insert-or-update choice. An id
            // of 0 means the record has never been stored.
            Benfeitoria.tipo = "benfeitoria";
            if (Benfeitoria.diagnosticobovinoculturacortebenfeitoriamaquinaid == 0)
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.Incluir(Benfeitoria);
            }
            else
            {
                RepositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.Alterar(Benfeitoria);
            }

            // Awaited before going back, so the popup stays open until the alert is dismissed.
            await _pageDialogService.DisplayAlertAsync("Alerta", "Benfeitoria cadastrada com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarBenfeitoria" } });
        }

        public async void CancelarComando()
        {
            // Leaves storage untouched, although the in-memory record's valoritem may already hold
            // text typed into valoritemStr.
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarBenfeitoria" } });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The parameter key is "Benfeitoria", the name of this property.
            Benfeitoria = parameters[nameof(Benfeitoria)] as educturmadiagnosticobovinoculturacortebenfeitoriamaquina;
        }



        #endregion
    }
}
