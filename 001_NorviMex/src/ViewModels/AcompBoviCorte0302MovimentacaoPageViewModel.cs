/*
 * Edits one month's herd-movement figures for a single beef-cattle category and writes them back
 * to the local database. OnNavigatedTo copies values from the inherited
 * MovimentacaoRebanhoViewModel into bindable properties and only then sets _isPreenchido, which
 * lets the button handlers run. Each handler pushes its inputs into that shared view model, calls
 * one of its calculations, and shows the result, formatted to two decimals where it is text.
 * OnNavigatedFrom copies all inputs back, recalculates, and saves the product row. It then flags
 * the parent record for synchronisation and passes the new figures on to the next category of the
 * same tipo and to later months of the same category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorviMex.Core.Models.Poco.Educ.EducAter;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Repository;
using NorviMex.ViewModels.UtilViewModel.Acompanhamento;
using WelbeNoCadastros.Business.Service.EducAter.EducAterAcompanhamento.EducAterAcompanhamentoMaisInovacao;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class AcompBoviCorte0302MovimentacaoPageViewModel : AcompanhamentoCategoriaViewModelGenerico
    {
        /// <summary>
        /// Sets the page title and binds each button to its handler; CalcularComando returns a
        /// Task, so it is wrapped in an async lambda, while the other handlers are async void and
        /// are bound directly.
        /// </summary>
        public AcompBoviCorte0302MovimentacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
            Title = "Movimentação do Rebanho";
            BtnCalcularComando = new DelegateCommand<string>(async (valor) => { await CalcularComando(valor); });
            BtnVendaCalcularPesoIndividualComando = new DelegateCommand<string>(VendaCalcularPesoIndividualArrobaComando);
            BtnVendaCalcularValorUnitarioReaisCabeca = new DelegateCommand<string>(VendaCalcularValorUnitarioReaisCabeca);
            BtnCompraCalcularValorMedioReaisKg = new DelegateCommand<string>(CompraCalcularValorMedioReaisKg);
            BtnSalvarComando = new DelegateCommand(SalvarComando);

        }

        private string _Categoria;
        private int? _qtdemesanterior;
        private int? _qtdenascimento;
        private int? _qtdemorte;
        private int? _qtdeatual;
        private int? _vendaqtde;
        private decimal? _vendapesoindividualemkg;
        private int? _vendarendimentocarcaca;
        private string _vendapesoindividualemarroba;
        private decimal? _vendavalorunitario;
        private string _vendavalorunitarioreaiscabeca;
        private int? _qtdecomprada;
        private decimal? _pesomediocompra;
        private decimal? _valormedioreaisporcabeca;
        private string _valormedioreaisporkg;
        private int _qtdemovimentoentrada;
        private int _qtdemovimentosaida;
        private decimal? _pesomediosaida;
        private string _CategoriaDestino;
        private decimal? _pesomediomesanterior;
        private decimal? _pesomedioatual;
        /// <summary>
        /// Maps each category id to its entry so the next category can be found by key and tipo.
        /// Ids 1101 to 1104 are tipo "F" and 1105 to 1108 are tipo "M", each group listed in
        /// ascending order; the third constructor argument is not read in this class.
        /// </summary>
        public Dictionary<int, BovinoculturaCorteCategoriaPoco> ListaCategoria = new List<BovinoculturaCorteCategoriaPoco> {
            new BovinoculturaCorteCategoriaPoco(1101,"F",105),
            new BovinoculturaCorteCategoriaPoco(1102,"F",250),
            new BovinoculturaCorteCategoriaPoco(1103,"F",360),
            new BovinoculturaCorteCategoriaPoco(1104,"F",450),
            new BovinoculturaCorteCategoriaPoco(1105,"M",120),
            new BovinoculturaCorteCategoriaPoco(1106,"M",305),
            new BovinoculturaCorteCategoriaPoco(1107,"M",450),
            new BovinoculturaCorteCategoriaPoco(1108,"M",600)
        }.ToDictionary(c => c.educdominioidcategoria, d => d);

        #region Campos Calculados
        /// <summary>
        /// Bound fields for the page; the string ones hold values already formatted with "{0:N2}",
        /// while the numeric ones are the user's inputs and are copied to and from
        /// MovimentacaoRebanhoViewModel.
        /// </summary>
        public string Categoria
        {
            get => _Categoria;
            set => SetProperty(ref _Categoria, value);
        }
        public int? qtdemesanterior
        {
            get => _qtdemesanterior;
            set => SetProperty(ref _qtdemesanterior, value);
        }

        public int? qtdenascimento
        {
            get => _qtdenascimento;
            set => SetProperty(ref _qtdenascimento, value);
        }
        public int? qtdemorte
        {
            get => _qtdemorte;
            set => SetProperty(ref _qtdemorte, value);
        }
        public int? qtdeatual
        {
            get => _qtdeatual;
            set => SetProperty(ref _qtdeatual, value);
        }
        public int? vendaqtde
        {
            get => _vendaqtde;
            set => SetProperty(ref _vendaqtde, value);
        }
        public decimal? vendapesoindividualemkg
        {
            get => _vendapesoindividualemkg;
            set => SetProperty(ref _vendapesoindividualemkg, value);
        }
        public int? vendarendimentocarcaca
        {
            get => _vendarendimentocarcaca;
            set => SetProperty(ref _vendarendimentocarcaca, value);
        }
        public string vendapesoindividualemarroba
        {
            get => _vendapesoindividualemarroba;
            set => SetProperty(ref _vendapesoindividualemarroba, value);
        }
        public decimal? vendavalorunitario
        {
            get => _vendavalorunitario;
            set => SetProperty(ref _vendavalorunitario, value);
        }
        public string vendavalorunitarioreaiscabeca
        {
            get => _vendavalorunitarioreaiscabeca;
            set => SetProperty(ref _vendavalorunitarioreaiscabeca, value);
        }
        public int? qtdecomprada
        {
            get => _qtdecomprada;
            set => SetProperty(ref _qtdecomprada, value);
        }
        public decimal? pesomediocompra
        {
            get => _pesomediocompra;
            set => SetProperty(ref _pesomediocompra, value);
        }
        public decimal? valormedioreaisporcabeca
        {
            get => _valormedioreaisporcabeca;
            set => SetProperty(ref _valormedioreaisporcabeca, value);
        }
        public string valormedioreaisporkg
        {
            get => _valormedioreaisporkg;
            set => SetProperty(ref _valormedioreaisporkg, value);
        }
        public int qtdemovimentoentrada
        {
            get => _qtdemovimentoentrada;
            set => SetProperty(ref _qtdemovimentoentrada, value);
        }
        public int qtdemovimentosaida
        {
            get => _qtdemovimentosaida;
            set => SetProperty(ref _qtdemovimentosaida, value);
        }
        public decimal? pesomediosaida
        {
            get => _pesomediosaida;
            set => SetProperty(ref _pesomediosaida, value);
        }
        public string CategoriaDestino
        {
            get => _CategoriaDestino;
            set => SetProperty(ref _CategoriaDestino, value);
        }
        public decimal? pesomediomesanterior
        {
            get => _pesomediomesanterior;
            set => SetProperty(ref _pesomediomesanterior, value);
        }
        public decimal? pesomedioatual
        {
            get => _pesomedioatual;
            set => SetProperty(ref _pesomedioatual, value);
        }
        #endregion

        /// <summary>
        /// Only navigates back; the actual saving happens in OnNavigatedFrom, which runs as the
        /// page is left.
        /// </summary>
        public DelegateCommand BtnSalvarComando { get; set; }
        private void SalvarComando()
        {
            _ = NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Copies every editable field into the shared view model, then recalculates and saves,
        /// then cascades the changes. CalcularTudo must run after all the assignments and before
        /// ToModel, or the saved row would carry stale derived values. The fields holding formatted
        /// text are not copied back because they are derived.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            MovimentacaoRebanhoViewModel.qtdemesanterior = qtdemesanterior;
            MovimentacaoRebanhoViewModel.qtdenascimento = qtdenascimento;
            MovimentacaoRebanhoViewModel.qtdemorte = qtdemorte;
            MovimentacaoRebanhoViewModel.vendaqtde = vendaqtde;
            MovimentacaoRebanhoViewModel.vendapesoindividualemkg = vendapesoindividualemkg;
            MovimentacaoRebanhoViewModel.vendarendimentocarcaca = vendarendimentocarcaca;
            MovimentacaoRebanhoViewModel.vendavalorunitario = vendavalorunitario;

            MovimentacaoRebanhoViewModel.qtdecomprada = qtdecomprada;
            MovimentacaoRebanhoViewModel.pesomediocompra = pesomediocompra;
            MovimentacaoRebanhoViewModel.valormedioreaisporcabeca = valormedioreaisporcabeca;
            // Recomputes the purchase price per kg from the two values just assigned, before the
            // full recalculation.
            MovimentacaoRebanhoViewModel.CompraCalcularValorMedioReaisKg();

            MovimentacaoRebanhoViewModel.qtdemovimentosaida = qtdemovimentosaida;
            MovimentacaoRebanhoViewModel.pesomediosaida = pesomediosaida;

            MovimentacaoRebanhoViewModel.destino = CategoriaDestino;

            MovimentacaoRebanhoViewModel.pesomediomesanterior = pesomediomesanterior;
            MovimentacaoRebanhoViewModel.pesomedioatual = pesomedioatual;

            MovimentacaoRebanhoViewModel.CalcularTudo();

            educateracompanhamentomaisinovacaoproduto instancia = MovimentacaoRebanhoViewModel.ToModel();
            RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(instancia);

            // Single throws unless exactly one acompanhamento has this acompbovcorteid; the flag
            // set next marks that record for synchronisation.
            var modelo = RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Single(c => c.acompbovcorteid == MovimentacaoRebanhoViewModel.acompbovcorteid);
            modelo.ispendenteparasincronizar = true;
            RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.Alterar(modelo);

            // Runs after the current product is saved. The new qtdeatual from instancia becomes
            // the starting count for the following months.
            RecalcularQtdeAtualDaProximaCategoria(RepositoryWrapper, instancia);
            RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(RepositoryWrapper, modelo.educturmapessoapropriedadeid, instancia.educdominioidcategoria, modelo.anomes, instancia.qtdeatual);

            // Tells the previous page which program and record to reload.
            parameters.Add("Programa", "ACOMPANHAMENTO BOVINOCULTURA DE CORTE");
            parameters.Add("idparametro", MovimentacaoRebanhoViewModel.acompbovcorteid);
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Hands this category's exits to the next category of the same tipo as its entries. For
        /// example, 1102 ("F") feeds 1103 and 1105 ("M") feeds 1106. For 1104 or 1108 no later key
        /// matches, so FirstOrDefault gives 0. The lookup ListaCategoria[...] throws
        /// KeyNotFoundException for a category id that is not in the list.
        /// </summary>
        public void RecalcularQtdeAtualDaProximaCategoria(RepositoryWrapper repository, educateracompanhamentomaisinovacaoproduto instancia)
        {
            int educdominioidcategoriaProximo = ListaCategoria
                .Where(c => c.Key > instancia.educdominioidcategoria && c.Value.tipo == ListaCategoria[instancia.educdominioidcategoria].tipo)
                .Select(d => d.Value.educdominioidcategoria).FirstOrDefault();
            if (ListaCategoria.Any())
            {
                // SingleOrDefault returns null when the next category has no row in this
                // acompanhamento, and then nothing is changed. It throws if there are two such
                // rows.
                var produtoDaProximaCategoria = repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.acompbovcorteid == instancia.acompbovcorteid && c.educdominioidcategoria == educdominioidcategoriaProximo).SingleOrDefault();
                if (produtoDaProximaCategoria != null)
                {
                    produtoDaProximaCategoria.qtdemovimentoentrada = instancia.qtdemovimentosaida;
                    produtoDaProximaCategoria.pesomedioentrada = instancia.pesomediosaida;

                    var ESB = new EducAterAcompanhamentoBovinoculturaDeCorteProdutoService();
                    // Rebuilds the row's derived fields from the new entry values before it is
                    // stored.
                    ESB.MontarParaSalvar(produtoDaProximaCategoria, false);

                    repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(produtoDaProximaCategoria);
                }
            }
        }
        /// <summary>
        /// Loads every later month (anomes greater than the current one) of the same property and
        /// category, in ano then mes order. That order matters because each month starts from the
        /// count of the one before it.
        /// </summary>
        public void RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(RepositoryWrapper repository, int educturmapessoapropriedadeid, int educdominioidcategoria, int anomes, int qtdeatual)
        {
            var listaMesmaCategoriaDeTodosOsMesesAcima = repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodosComAcompanhamento().Where(c => c.educateracompanhamentomaisinovacao.educturmapessoapropriedadeid == educturmapessoapropriedadeid && c.educdominioidcategoria == educdominioidcategoria && c.educateracompanhamentomaisinovacao.anomes > anomes).OrderBy(c => c.educateracompanhamentomaisinovacao.ano).ThenBy(c => c.educateracompanhamentomaisinovacao.mes).ToList();
            RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(listaMesmaCategoriaDeTodosOsMesesAcima, qtdeatual);
        }

        /// <summary>
        /// Chains the counts month by month. Each product takes the running qtdeatual as its
        /// qtdemesanterior, then MontarParaSalvar is run, and the product's own qtdeatual becomes
        /// the value for the next one. For example, 50 goes into the next month; if that month then
        /// ends at 48, the following month starts at 48. Each row is saved through the inherited
        /// RepositoryWrapper. An empty list changes nothing.
        /// </summary>
        public void RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(List<educateracompanhamentomaisinovacaoproduto> listaMesmaCategoriaDeTodosOsMesesAcima, int qtdeatual)
        {
            foreach (var produtoDosOutrosMeses in listaMesmaCategoriaDeTodosOsMesesAcima)
            {
                produtoDosOutrosMeses.qtdemesanterior = qtdeatual;

                var ESB = new EducAterAcompanhamentoBovinoculturaDeCorteProdutoService();
                ESB.MontarParaSalvar(produtoDosOutrosMeses, false);
                qtdeatual = produtoDosOutrosMeses.qtdeatual;

                RepositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(produtoDosOutrosMeses);
            }
        }

        #region Botões
        public DelegateCommand<string> BtnCalcularComando { get; }

        /// <summary>
        /// Recomputes the current head count from the quantity fields. The string argument is
        /// ignored. Nothing happens until OnNavigatedTo has filled the page and set _isPreenchido;
        /// any exception is shown in an "ERRO" alert instead of being raised.
        /// </summary>
        public async Task CalcularComando(string valor)
        {
            try
            {
                if (_isPreenchido)
                {
                    MovimentacaoRebanhoViewModel.qtdemesanterior = qtdemesanterior;
                    MovimentacaoRebanhoViewModel.qtdenascimento = qtdenascimento;
                    MovimentacaoRebanhoViewModel.qtdemorte = qtdemorte;
                    MovimentacaoRebanhoViewModel.vendaqtde = vendaqtde;
                    MovimentacaoRebanhoViewModel.qtdecomprada = qtdecomprada;
                    MovimentacaoRebanhoViewModel.qtdemovimentosaida = qtdemovimentosaida;

                    // Only these six quantities are passed in, so the result depends on nothing
                    // else edited on the page.
                    MovimentacaoRebanhoViewModel.CalcularQtdeAtual();

                    qtdeatual = MovimentacaoRebanhoViewModel.qtdeatual;
                }
            }
            catch (Exception e)
            {
                await _pageDialogService.DisplayAlertAsync("ERRO", e.Message, "Ok");
            }
        }

        public DelegateCommand<string> BtnVendaCalcularPesoIndividualComando { get; }
        /// <summary>
        /// Converts the sale weight in kg and the carcass yield into a weight in arroba using the
        /// shared view model. It is async void, so only the alert in the catch reports failures.
        /// </summary>
        public async void VendaCalcularPesoIndividualArrobaComando(string valor)
        {
            try
            {
                if (_isPreenchido)
                {
                    MovimentacaoRebanhoViewModel.vendapesoindividualemkg = vendapesoindividualemkg;
                    MovimentacaoRebanhoViewModel.vendarendimentocarcaca = vendarendimentocarcaca;
                    MovimentacaoRebanhoViewModel.CalcularPesoIndividualArroba();
                    // "{0:N2}" gives two decimals with the current culture's separators, so 16.5
                    // shows as "16.50" or "16,50"; a null value gives an empty string.
                    vendapesoindividualemarroba = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.vendapesoindividualemarroba);
                    // Refreshes the per-head value right after the arroba weight changes, through
                    // the same guarded handler.
                    VendaCalcularValorUnitarioReaisCabeca("");
                }
            }
            catch (Exception e)
            {
                await _pageDialogService.DisplayAlertAsync("ERRO", e.Message, "Ok");
            }
        }

        public DelegateCommand<string> BtnVendaCalcularValorUnitarioReaisCabeca { get; }
        /// <summary>
        /// Recomputes the value per head from the unit value, then shows it with two decimals. It
        /// has the same _isPreenchido guard and alert handling as the other buttons.
        /// </summary>
        public async void VendaCalcularValorUnitarioReaisCabeca(string valor)
        {
            try
            {
                if (_isPreenchido)
                {
                    MovimentacaoRebanhoViewModel.vendavalorunitario = vendavalorunitario;
                    MovimentacaoRebanhoViewModel.CalcularValorUnitarioReaisCabeca();
                    vendavalorunitarioreaiscabeca = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.vendavalorunitarioreaiscabeca);
                }
            }
            catch (Exception e)
            {
                await _pageDialogService.DisplayAlertAsync("ERRO", e.Message, "Ok");
            }
        }

        public DelegateCommand<string> BtnCompraCalcularValorMedioReaisKg { get; }
        /// <summary>
        /// Recomputes the purchase value per kg from the average weight and the value per head, and
        /// shows it with two decimals. OnNavigatedFrom repeats this calculation directly on the
        /// shared view model so that the saved data is current even if this button was never
        /// pressed.
        /// </summary>
        public async void CompraCalcularValorMedioReaisKg(string valor)
        {
            try
            {
                if (_isPreenchido)
                {
                    MovimentacaoRebanhoViewModel.pesomediocompra = pesomediocompra;
                    MovimentacaoRebanhoViewModel.valormedioreaisporcabeca = valormedioreaisporcabeca;
                    MovimentacaoRebanhoViewModel.CompraCalcularValorMedioReaisKg();
                    valormedioreaisporkg = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.valormedioreaisporkg);
                }
            }
            catch (Exception e)
            {
                await _pageDialogService.DisplayAlertAsync("ERRO", e.Message, "Ok");
            }
        }
        #endregion

        /// <summary>
        /// The base call runs first; MovimentacaoRebanhoViewModel is only read after it. Every
        /// property is set from that view model before _isPreenchido becomes true, so commands that
        /// fire while the fields are being filled do no calculations.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            Categoria = MovimentacaoRebanhoViewModel.categoria;
            qtdemesanterior = MovimentacaoRebanhoViewModel.qtdemesanterior;
            qtdenascimento = MovimentacaoRebanhoViewModel.qtdenascimento;
            qtdemorte = MovimentacaoRebanhoViewModel.qtdemorte;
            qtdeatual = MovimentacaoRebanhoViewModel.qtdeatual;
            vendaqtde = MovimentacaoRebanhoViewModel.vendaqtde;
            vendapesoindividualemkg = MovimentacaoRebanhoViewModel.vendapesoindividualemkg;
            vendarendimentocarcaca = MovimentacaoRebanhoViewModel.vendarendimentocarcaca;
            vendavalorunitario = MovimentacaoRebanhoViewModel.vendavalorunitario;
            vendapesoindividualemarroba = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.vendapesoindividualemarroba);
            vendavalorunitarioreaiscabeca = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.vendavalorunitarioreaiscabeca);
            qtdecomprada = MovimentacaoRebanhoViewModel.qtdecomprada;
            pesomediocompra = MovimentacaoRebanhoViewModel.pesomediocompra;
            valormedioreaisporcabeca = MovimentacaoRebanhoViewModel.valormedioreaisporcabeca;
            valormedioreaisporkg = String.Format("{0:N2}", MovimentacaoRebanhoViewModel.valormedioreaisporkg);

            qtdemovimentoentrada = MovimentacaoRebanhoViewModel.qtdemovimentoentrada;
            qtdemovimentosaida = MovimentacaoRebanhoViewModel.qtdemovimentosaida;
            pesomediosaida = MovimentacaoRebanhoViewModel.pesomediosaida;
            // The destination category is stored in the view model as destino and written back
            // under the same name on leaving.
            CategoriaDestino = MovimentacaoRebanhoViewModel.destino;

            pesomediomesanterior = MovimentacaoRebanhoViewModel.pesomediomesanterior;
            pesomedioatual = MovimentacaoRebanhoViewModel.pesomedioatual;

            _isPreenchido = true;
        }
    }
}
