/*
 * Edits one category record of a cattle diagnostic in a popup. OnNavigatedTo takes the record from
 * the "Categoria" navigation parameter, copies its thirteen values into bindable working
 * properties, and decides which input groups are visible for that category. The user edits these
 * copies, and CalcularComando can derive junhoqtde from the others. SalvarComando writes every
 * working property back onto the same record, updates it through the repository, shows a
 * confirmation and returns to the calling page. Nothing is written to the record before
 * SalvarComando runs, so cancelling leaves it as it was.
 */
using NorviMex.Core.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0315InformacaoCategoriaPopupPageViewModel : ViewModelBase
    {
        #region Campos

        /// <summary>
        /// Working copies of the record's fields. All are nullable, so an empty entry stays null;
        /// only CalcularComando reads a null as zero.
        /// </summary>
        private int? _julhoqtde;
        private int? _julhopesomedio;
        private int? _nascto;
        private int? _morte;
        private int? _compra;
        private int? _comprapesomedio;
        private int? _venda;
        private int? _vendapesomedio;
        private int? _vendarendimentocarcaca;
        private int? _entradacategoria;
        private int? _saidacategoria;
        private int? _junhoqtde;
        private int? _junhopesomedio;

        #endregion

        #region Propriedades

        /// <summary>
        /// Used only by SalvarComando to show the confirmation alert.
        /// </summary>
        private readonly IPageDialogService _pageDialogService;

        public int? julhoqtde
        {
            get { return _julhoqtde; }
            set { SetProperty(ref _julhoqtde, value); }
        }

        public int? julhopesomedio
        {
            get { return _julhopesomedio; }
            set { SetProperty(ref _julhopesomedio, value); }
        }

        public int? nascto
        {
            get { return _nascto; }
            set { SetProperty(ref _nascto, value); }
        }

        public int? morte
        {
            get { return _morte; }
            set { SetProperty(ref _morte, value); }
        }

        public int? compra
        {
            get { return _compra; }
            set { SetProperty(ref _compra, value); }
        }

        public int? comprapesomedio
        {
            get { return _comprapesomedio; }
            set { SetProperty(ref _comprapesomedio, value); }
        }

        public int? venda
        {
            get { return _venda; }
            set { SetProperty(ref _venda, value); }
        }

        public int? vendapesomedio
        {
            get { return _vendapesomedio; }
            set { SetProperty(ref _vendapesomedio, value); }
        }

        public int? vendarendimentocarcaca
        {
            get { return _vendarendimentocarcaca; }
            set { SetProperty(ref _vendarendimentocarcaca, value); }
        }

        public int? entradacategoria
        {
            get { return _entradacategoria; }
            set { SetProperty(ref _entradacategoria, value); }
        }

        public int? saidacategoria
        {
            get { return _saidacategoria; }
            set { SetProperty(ref _saidacategoria, value); }
        }

        public int? junhoqtde
        {
            get { return _junhoqtde; }
            set { SetProperty(ref _junhoqtde, value); }
        }

        public int? junhopesomedio
        {
            get { return _junhopesomedio; }
            set { SetProperty(ref _junhopesomedio, value); }
        }

        public DelegateCommand<string> BtnCalcularComando { get; }

        #endregion

        #region Commands

        public DelegateCommand BtnCancelarComando { get; set; }
        public DelegateCommand BtnSalvarComando { get; set; }

        #endregion

        #region Construtor

        public DiagBoviCorte0315InformacaoCategoriaPopupPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            BtnSalvarComando = new DelegateCommand(SalvarComando);
            BtnCancelarComando = new DelegateCommand(CancelarComando);

            _pageDialogService = pageDialogService;

            BtnCalcularComando = new DelegateCommand<string>(CalcularComando);
        }

        /// <summary>
        /// Overwrites junhoqtde with julhoqtde plus nascto, compra and entradacategoria, minus
        /// morte, venda and saidacategoria, and any null counts as zero. Example: 100 + 20 - 5 + 10
        /// - 30 + 8 - 3 = 100. None of the pesomedio or rendimento values take part, and a value
        /// typed by hand or loaded into junhoqtde is replaced.
        /// </summary>
        public void CalcularComando(string valor)
        {
            junhoqtde = julhoqtde.GetValueOrDefault() + nascto.GetValueOrDefault() - morte.GetValueOrDefault() + compra.GetValueOrDefault() - venda.GetValueOrDefault() + entradacategoria.GetValueOrDefault() - saidacategoria.GetValueOrDefault();
        }

        #endregion

        #region Comandos

        /// <summary>
        /// The record received from the calling page. OnNavigatedTo reads it and SalvarComando
        /// writes into it, so it must be set before either of them runs.
        /// </summary>
        private educturmadiagnosticobovinoculturacortecategoria _categoria;
        public educturmadiagnosticobovinoculturacortecategoria Categoria
        {
            get { return _categoria; }
            set { SetProperty(ref _categoria, value); }
        }

        /// <summary>
        /// Copies every working property back onto Categoria, nulls included. It then calls Alterar
        /// rather than Incluir, because the calling page stores the record before opening this
        /// popup. The alert is awaited first, so the popup closes only after the user dismisses it.
        /// The "Popup" marker tells the calling page where it is returning from, and the category
        /// text is passed along with it.
        /// </summary>
        public async void SalvarComando()
        {
            Categoria.julhoqtde = julhoqtde;
            Categoria.julhopesomedio = julhopesomedio;
            Categoria.nascto = nascto;
            Categoria.morte = morte;
            Categoria.compra = compra;
            Categoria.comprapesomedio = comprapesomedio;
            Categoria.venda = venda;
            Categoria.vendapesomedio = vendapesomedio;
            Categoria.vendarendimentocarcaca = vendarendimentocarcaca;
            Categoria.entradacategoria = entradacategoria;
            Categoria.saidacategoria = saidacategoria;
            Categoria.junhoqtde = junhoqtde;
            Categoria.junhopesomedio = junhopesomedio;

            RepositoryWrapper.DiagnosticoBovinoculturaCorteCategoriaRepository.Alterar(Categoria);

            await _pageDialogService.DisplayAlertAsync("Alerta", "Categoria cadastrada com sucesso.", "Ok");
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarCategoria" }, { "Categoria", Categoria.categoria } });
        }

        /// <summary>
        /// Goes back with the same "Popup" marker but without the category and without touching
        /// Categoria, so any edits in the working properties are dropped.
        /// </summary>
        public async void CancelarComando()
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { "Popup", "CadastrarCategoria" } });
        }

        /// <summary>
        /// Needs a "Categoria" parameter that holds the record. Its categoria text becomes the page
        /// title and picks the visible groups.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Categoria = parameters[nameof(Categoria)] as educturmadiagnosticobovinoculturacortecategoria;

            Title = Categoria.categoria;

            // The flags are reset to their defaults on every arrival so that a previous category's
            // settings don't carry over: nascimento hidden, entrada and saida shown.
            IsNascimentoVisivel = false;
            IsEntradaVisivel = true;
            IsSaidaVisivel = true;
            // "F 0 - 12" and "M 0 - 12" show nascimento and hide entrada. Any other text keeps the
            // defaults.
            switch (Categoria.categoria)
            {
                case "F 0 - 12":
                case "M 0 - 12":
                    IsNascimentoVisivel = true;
                    IsEntradaVisivel = false;
                    break;
            }
            // This is a separate switch, so one category could be matched by both. "F + 36", "M +
            // 36" and "GENÉTICA" hide saida; for example, "M + 36" ends with nascimento hidden,
            // entrada shown and saida hidden.
            switch (Categoria.categoria)
            {
                case "F + 36":
                case "M + 36":
                case "GENÉTICA":
                {
                    IsSaidaVisivel = false;
                    break;
                }
            }
            
            // Values are loaded whether or not their group is visible. Hidden values are still
            // saved and still used by CalcularComando.
            julhoqtde = Categoria.julhoqtde;
            julhopesomedio = Categoria.julhopesomedio;
            nascto = Categoria.nascto;
            morte = Categoria.morte;
            compra = Categoria.compra;
            comprapesomedio = Categoria.comprapesomedio;
            venda = Categoria.venda;
            vendapesomedio = Categoria.vendapesomedio;
            vendarendimentocarcaca = Categoria.vendarendimentocarcaca;
            entradacategoria = Categoria.entradacategoria;
            saidacategoria = Categoria.saidacategoria;
            junhoqtde = Categoria.junhoqtde;
            junhopesomedio = Categoria.junhopesomedio;
        }

        private bool isNascimentoVisivel;
        public bool IsNascimentoVisivel
        {
            get { return isNascimentoVisivel; }
            set { SetProperty(ref isNascimentoVisivel, value); }
        }

        private bool isEntradaVisivel;
        public bool IsEntradaVisivel
        {
            get { return isEntradaVisivel; }
            set { SetProperty(ref isEntradaVisivel, value); }
        }

        private bool isSaidaVisivel;
        public bool IsSaidaVisivel
        {
            get { return isSaidaVisivel; }
            set { SetProperty(ref isSaidaVisivel, value); }
        }

        #endregion

    }
}
