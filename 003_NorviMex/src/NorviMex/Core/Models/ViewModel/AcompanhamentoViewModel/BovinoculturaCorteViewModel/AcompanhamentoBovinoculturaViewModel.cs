/*
 * Backs the cattle follow-up screen with two view models. The record view model copies the parent
 * record's stored fields to and from its SQLite model, while each movement view model wraps one
 * category row: its constructor loads the row, resolves the category and its destination from a
 * fixed list, and runs CalcularTudo. Callers edit raw fields, run the Calcular methods to refresh
 * derived ones, call the two validation methods, which throw an Exception carrying a Portuguese
 * message, and then call ToModel to get a row to save.
 */
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Models.Sqlite;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel
{
    /// <summary>
    /// Holds the parent record's fields plus screen state; the movement list and the three
    /// situation values take no part in ToModel or From.
    /// </summary>
    public class AcompanhamentoBovinoculturaCorteViewModel
    {
        #region ====== Propriedades relacionadas ao banco de dados

        public int educateracompanhamentomaisinovacaoid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }

        public int ano { get; set; }
        public int mes { get; set; }

        public string sistemaproducao { get; set; }
        public bool? isfazgestao { get; set; }
        public decimal? tamanhototalpropriedade { get; set; }
        public int? areaprodutiva { get; set; }
        public decimal? coemensal { get; set; }
        public decimal? outrasreceitas { get; set; }

        #endregion

        #region ====== Outras propriedades

        public List<MovimentacaoRebanhoViewModel> MovimentacaoRebanho { get; set; }

        /// <summary>
        /// Builds a fresh model with ten fields; the primary key, audit fields, anomes, usuarioid
        /// and sync flags stay at their defaults, and the product list stays null.
        /// </summary>
        public educateracompanhamentomaisinovacao ToModel()
        {
            return new educateracompanhamentomaisinovacao
            {
                educateracompanhamentomaisinovacaoid = educateracompanhamentomaisinovacaoid,
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                ano = ano,
                mes = mes,
                sistemaproducao = sistemaproducao,
                isfazgestao = isfazgestao,
                tamanhototalpropriedade = tamanhototalpropriedade,
                areaprodutiva = areaprodutiva,
                coemensal = coemensal,
                outrasreceitas = outrasreceitas,
            };
        }

        /// <summary>
        /// Copies the same ten fields back; a null instancia throws NullReferenceException, and
        /// MovimentacaoRebanho and the situations keep their values.
        /// </summary>
        public void From(educateracompanhamentomaisinovacao instancia)
        {
            educateracompanhamentomaisinovacaoid = instancia.educateracompanhamentomaisinovacaoid;
            educturmapessoapropriedadeid = instancia.educturmapessoapropriedadeid;
            ano = instancia.ano;
            mes = instancia.mes;
            sistemaproducao = instancia.sistemaproducao;
            isfazgestao = instancia.isfazgestao;
            tamanhototalpropriedade = instancia.tamanhototalpropriedade;
            areaprodutiva = instancia.areaprodutiva;
            coemensal = instancia.coemensal;
            outrasreceitas = instancia.outrasreceitas;
        
        }

        #region ====== Situaçao
        /// <summary>
        /// Each situation starts as Pendente until set.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        #endregion


        #endregion
    }
    public class MovimentacaoRebanhoViewModel : IMovimentacaoRebanhoViewModel
    {
        #region ====== validações
        /// <summary>
        /// Each instance builds its own copy of the eight categories, all in group 11; codes 1 to 4
        /// are the F entries and 5 to 8 the M entries, which the destination lookup relies on.
        /// </summary>
        public List<educdominio> Categorias { get; set; } = new List<educdominio>()
        {
          new educdominio(1101, "F 0 a 12 M", null, "1", 11),
          new educdominio(1102, "F 13 a 24 M", null, "2", 11),
          new educdominio(1103, "F 25 a 36 M", null, "3", 11),
          new educdominio(1104, "F > 36 M", null, "4",  11),
          new educdominio(1105, "M 0 a 12 M", null, "5", 11),
          new educdominio(1106, "M 13 a 24 M", null, "6",  11),
          new educdominio(1107, "M 25 a 36 M", null, "7",  11),
          new educdominio(1108, "M > 36 M", null, "8", 11),
        };

        public MovimentacaoRebanhoViewModel()
        {

        }

        public MovimentacaoRebanhoViewModel(IMovimentacaoRebanhoViewModel obj)
        {

        }

        /// <summary>
        /// Single throws InvalidOperationException when the row's category id is not one of 1101 to
        /// 1108, so only rows of these categories can be wrapped.
        /// </summary>
        public MovimentacaoRebanhoViewModel(educateracompanhamentomaisinovacaoproduto c)
        {
            var categoria_atual = Categorias.Single(d => d.educdominioid == c.educdominioidcategoria);
            // Destination is the first category in the same group and of the same sex whose codigo
            // is greater, such as code 2 for code 1; code 4 has none because 5 to 8 are males.
            var categoria_destino = Categorias.Where(d => d.educdominiocategoriaid == categoria_atual.educdominiocategoriaid && d.descricaodominio[0] == categoria_atual.descricaodominio[0] && d.codigo.ToInt32() > categoria_atual.codigo.ToInt32());

            // acompbovcorteid and acompbovcortecategoriaid are get-only, so this constructor is
            // the only place they get a value; the default constructor leaves both at 0.
            this.acompbovcorteid = c.acompbovcorteid;
            this.acompbovcortecategoriaid = c.acompbovcortecategoriaid;
            this.educateracompanhamentomaisinovacaoid = c.educateracompanhamentomaisinovacaoid;
            this.educateracompanhamentomaisinovacaoprodutoid = c.educateracompanhamentomaisinovacaoprodutoid;
            this.educdominioidcategoria = c.educdominioidcategoria;
            
            this.categoria = categoria_atual.descricaodominio;
            // Null only when no category of the same sex has a greater codigo, which here is codes 4 and 8.
            this.destino = categoria_destino.FirstOrDefault()?.descricaodominio;

            this.ordem = categoria_atual.codigo;
            // These three counts become 0 instead of null, so ToModel later writes 0 where the row
            // had no value.
            this.qtdemesanterior = c.qtdemesanterior.GetValueOrDefault();
            this.qtdenascimento = c.qtdenascimento.GetValueOrDefault();
            this.qtdemorte = c.qtdemorte.GetValueOrDefault();
            this.qtdeatual = c.qtdeatual;
            this.vendaqtde = c.vendaqtde;
            this.vendapesoindividualemkg = c.vendapesoindividualemkg;
            this.vendarendimentocarcaca = c.vendarendimentocarcaca;
            this.vendapesoindividualemarroba = c.vendapesoindividualemarroba;
            this.vendavalorunitario = c.vendavalorunitario;
            this.vendavalorunitarioreaiscabeca = c.vendavalorunitarioreaiscabeca;
            this.qtdecomprada = c.qtdecomprada;
            this.pesomediocompra = c.pesomediocompra;
            this.valormedioreaisporcabeca = c.valormedioreaisporcabeca;
            this.valormedioreaisporkg = c.valormedioreaisporkg;
            this.qtdemovimentoentrada = c.qtdemovimentoentrada;
            this.qtdemovimentosaida = c.qtdemovimentosaida;
            this.pesomediosaida = c.pesomediosaida;
            this.pesomediomesanterior = c.pesomediomesanterior;
            this.pesomedioatual = c.pesomedioatual;
            this.iscadastrocompleto = c.iscadastrocompleto;
            this.uaareanaoinovada = c.uaareanaoinovada;
            this.uaareainovada = c.uaareainovada;
            this.uatotal = c.uatotal;
            this.pesomedioentrada = c.pesomedioentrada;
            // Recomputes the derived fields from the loaded inputs, so the stored current count,
            // arroba weight and value per kg are replaced by fresh ones.
            CalcularTudo();
        }

        #region ====== Para view
        /// <summary>
        /// Green when iscadastrocompleto is true, else yellow; read fresh on each access.
        /// </summary>
        public Color corevento
        {
            get
            {
                return iscadastrocompleto ? Color.Green : Color.Yellow;
            }
        }

        public int educateracompanhamentomaisinovacaoid { get; set; }
        public int educateracompanhamentomaisinovacaoprodutoid { get; set; }
        public int educdominioidcategoria { get; set; }
        
        /// <summary>
        /// Exemplo: F 0 a 12 M
        /// </summary>
        public string categoria { get; }

        /// <summary>
        /// Exemplo: F 13 a 24 M
        /// </summary>
        public string destino { get; set; }
        
        /// <summary>
        /// Apenas para facilitar EX: 1,2,3
        /// </summary>
        public string ordem { get; }
        

        /// <summary>
        /// Inputs to CalcularQtdeAtual, which counts a null as zero.
        /// </summary>
        public virtual int? qtdemesanterior { get; set; } 
        public int? qtdenascimento { get; set; }
        public int? qtdemorte { get; set; }
        /// <summary>
        /// Private setter: only the constructor and CalcularQtdeAtual change it, so it goes stale
        /// after an input edit until it is recomputed.
        /// </summary>
        public int qtdeatual { get; private set; }

        public int? vendaqtde { get; set; }
        public decimal? vendapesoindividualemkg { get; set; }
        public int? vendarendimentocarcaca { get; set; }
        /// <summary>
        /// Derived values with private setters: set by the Calcular methods or the constructor,
        /// never directly by callers.
        /// </summary>
        public decimal? vendapesoindividualemarroba { get; private set; }
        public decimal? vendavalorunitario { get; set; }
        public decimal? vendavalorunitarioreaiscabeca { get; private set; }

        public int? qtdecomprada { get; set; }
        public decimal? pesomediocompra { get; set; }
        public decimal? valormedioreaisporcabeca { get; set; }
        public decimal? valormedioreaisporkg { get; private set; }

        /// <summary>
        /// Only the constructor sets it, from the row; no method here recomputes it.
        /// </summary>
        public int qtdemovimentoentrada { get; private set; }
        public int qtdemovimentosaida { get; set; }
        public decimal? pesomediosaida { get; set; }

        public decimal? pesomediomesanterior { get; set; }
        public decimal? pesomedioatual { get; set; }

        public bool iscadastrocompleto { get; set; }

        public decimal? uaareanaoinovada { get; set; }
        public decimal? uaareainovada { get; set; }
        public decimal? uatotal { get; set; }
        public decimal? pesomedioentrada { get; set; }
        /// <summary>
        /// Warning text from CalcularValorUnitarioReaisCabeca; empty when the unit value is in
        /// range, and not copied by ToModel.
        /// </summary>
        public string msgValorUnitario { get; private set; }

        public int acompbovcorteid { get; }
        public int acompbovcortecategoriaid { get; }
        #endregion


        /// <summary>
        /// True only for a present, non-zero value; negatives pass.
        /// </summary>
        private bool validarCalculo(decimal? vlr)
        {
            return vlr != null && vlr != 0;
        }

        /// <summary>
        /// Example: 450 kg at 50 % yield gives 450 × 0.5 / 15 = 15.00, and the per-head value is
        /// then refreshed. Missing or zero weight or yield sets the result to null and leaves the
        /// per-head value alone.
        /// </summary>
        public void CalcularPesoIndividualArroba()
        {
            if (validarCalculo(vendapesoindividualemkg) && validarCalculo(vendarendimentocarcaca))
            {
                vendapesoindividualemarroba = Math.Round(vendapesoindividualemkg.Value * ((decimal)vendarendimentocarcaca.Value / 100) / 15, 2);
                CalcularValorUnitarioReaisCabeca();
            }
            else
                vendapesoindividualemarroba = null;
        }

        /// <summary>
        /// Clears the warning first. Only when a non-zero unit value exists does it warn outside
        /// 100 to 550 and set the per-head value, as in 15.00 × 300 = 4500. A unit value of 90
        /// still gives a result, along with the warning.
        /// </summary>
        public void CalcularValorUnitarioReaisCabeca()
        {
            msgValorUnitario = "";
            if (validarCalculo(vendavalorunitario))
            {
                if (vendavalorunitario < 100 || vendavalorunitario > 550)
                    msgValorUnitario = "A faixa de valor normal é entre 100 a 550 reais. Verifique se o valor está correto.";

                if (validarCalculo(vendapesoindividualemarroba) && validarCalculo(vendavalorunitario))
                    vendavalorunitarioreaiscabeca = vendapesoindividualemarroba * vendavalorunitario;
                else
                    vendavalorunitarioreaiscabeca = null;
            }
        }

        /// <summary>
        /// Missing values count as zero, and the result is set only when both are positive, for
        /// example 2000 per head over 400 kg = 5.00 per kg.
        /// </summary>
        public void CompraCalcularValorMedioReaisKg()
        {
            decimal p = pesomediocompra ?? 0;
            decimal v = valormedioreaisporcabeca ?? 0;

            if (p > 0 && v > 0)
            {
                valormedioreaisporkg = Math.Round(v / p, 2);
            }
            else
                valormedioreaisporkg = null;
        }

        /// <summary>
        /// Example: 100 previous + 5 births − 2 deaths − 10 sold + 3 bought + 4 in − 6 out = 94. A
        /// negative result is kept here and is rejected by AdicionarCategoria_Click.
        /// </summary>
        public void CalcularQtdeAtual()
        {
            qtdeatual = qtdemesanterior.GetValueOrDefault() +
                          qtdenascimento.GetValueOrDefault() -
                          qtdemorte.GetValueOrDefault() -
                          vendaqtde.GetValueOrDefault() +
                          qtdecomprada.GetValueOrDefault() +
                          qtdemovimentoentrada -  qtdemovimentosaida;
        }

        /// <summary>
        /// Validates the movement inputs in a fixed order and throws at the first broken rule; it
        /// checks the last computed qtdeatual, so CalcularQtdeAtual or CalcularTudo must run first
        /// after edits.
        /// </summary>
        public void AdicionarCategoria_Click()
        {
            if (categoria == "")
                throw new Exception("Primeiro selecione um item na tabela de movimentações.");

            #region validar vendas
            // Each flag is true when the field holds a non-zero value; the group must be all
            // filled or all empty.
            var validarVendas = new[]
            {
               vendaqtde != null && vendaqtde != 0,
               vendapesoindividualemkg != null && vendapesoindividualemkg != 0,
               vendarendimentocarcaca != null && vendarendimentocarcaca != 0,
               vendavalorunitario != null && vendavalorunitario != 0,
            };

            // Purchase fields count as filled when not null, so zero is an accepted entry.
            var validarCompras = new[]
            {
               qtdecomprada != null,
               pesomediocompra != null,
               valormedioreaisporcabeca != null
            };

            // Exit count and exit weight must be given together; a zero count with a null weight
            // passes.
            var validarVendasEntrada = new[]
           {
               qtdemovimentosaida != 0,
               pesomediosaida != null && pesomediosaida != 0,
            };

            // A null or negative previous count fails, while zero passes.
            if (qtdemesanterior < 0 || qtdemesanterior == null)
            {
                throw new Exception("O campo \"Qtde. Mês Anterior\" é obrigatório");
            }

            if (validarVendas.Any(c => c == true))
            {
                if (!validarVendas.All(c => c == true))
                    throw new Exception("Por favor, preencha todos os campos da área VENDAS ou deixe vazio.");
            }

            // Nullable comparisons are false on null. A yield above 60 always fails, and one below
            // 40 fails only with a positive sale count; a yield of 30 with no count has already
            // failed the all-or-nothing sales check above.
            if ((vendaqtde > 0 && vendarendimentocarcaca < 40) || vendarendimentocarcaca > 60)
                throw new Exception("Por favor, o campo \"Rendimento de Carcaça\" deve estar entre 40 % e 60 %.");

            if (validarCompras.Any(c => c == true))
            {
                if (!validarCompras.All(c => c == true))
                    throw new Exception("Por favor, preencha todos os campos da área COMPRAS ou deixe vazio");
            }
            if (validarVendasEntrada.Any(c => c == true))
            {
                if (!validarVendasEntrada.All(c => c == true))
                    throw new Exception("Por favor, preencha os campos \"Qtde. Saída\" e \"Peso Médio Saída\" da MUDANÇA DE CATEGORIA ou deixe vazio");
            }


            if (qtdeatual < 0)
                throw new Exception("O campo \"Qtde. Atual\" está negativo.");

            #endregion
        }


        /// <summary>
        /// Checks the inventory pairs: the previous and final counts must each be zero exactly when
        /// their weights are, and each given weight must reach the minimum, which is 1 kg for the
        /// two 0 to 12 month categories and 25 kg otherwise.
        /// </summary>
        public void AdicionarCategoriaInventario()
        {
            int? pesoMinimo = 25;
            if (new[] { "F 0 a 12 M", "M 0 a 12 M" }.Contains(this.categoria))
            {
                pesoMinimo = 1;
            }

            if (educdominioidcategoria == 0)
                throw new Exception("Primeiro selecione um item na tabela de inventário.");

            // With XOR, a quantity of zero must come with a weight of zero, and a non-zero
            // quantity with a non-zero weight. A null weight counts as zero.
            if (qtdemesanterior == 0 ^ pesomediomesanterior.GetValueOrDefault() == 0)
                throw new Exception("A \"Qtde. Anterior\" e \"Peso Anterior\" devem estar preenchidos ou vazios");

            if (qtdeatual == 0 ^ pesomedioatual.GetValueOrDefault() == 0)
                throw new Exception("A \"Qtde. Final\" e \"Peso Médio Final\" devem estar preenchidos ou vazios.");

            // The XOR above makes the weight non-null here, also when the count is null, so .Value
            // does not throw.
            if (qtdemesanterior != 0)
            {
                if (pesomediomesanterior.Value < pesoMinimo)
                    throw new Exception($"Os \"Peso Médio Anterior\" não pode ser menor do que {pesoMinimo} kg.");
            }

            // Example: 10 head of F 13 a 24 M at 20 kg fails against 25, while F 0 a 12 M at 1 kg
            // passes.
            if (qtdeatual != 0)
            {
                if (pesomedioatual.Value < pesoMinimo)
                {
                    throw new Exception($"Os \"Peso Médio Final\" não pode ser menor do que {pesoMinimo} kg.");
                }
            }

        }

        /// <summary>
        /// The arroba weight must be found before the per-head value, which multiplies it; the
        /// current count does not depend on the other results.
        /// </summary>
        public void CalcularTudo()
        {
            CalcularQtdeAtual();
            CalcularPesoIndividualArroba();
            CalcularValorUnitarioReaisCabeca();
            CompraCalcularValorMedioReaisKg();
            CalcularQtdeAtual();
        }

        #endregion

        #region ====== Para model
        /// <summary>
        /// Builds a new row from the current values without recomputing them; categoria,
        /// msgValorUnitario, the six area counts and the parent link are left unset, so call
        /// CalcularTudo first if inputs changed.
        /// </summary>
        public educateracompanhamentomaisinovacaoproduto ToModel()
        {
            return new educateracompanhamentomaisinovacaoproduto
            {
                acompbovcorteid = acompbovcorteid,
                acompbovcortecategoriaid = acompbovcortecategoriaid,
                educateracompanhamentomaisinovacaoid = educateracompanhamentomaisinovacaoid,
                educateracompanhamentomaisinovacaoprodutoid = educateracompanhamentomaisinovacaoprodutoid,
                educdominioidcategoria = educdominioidcategoria,
                qtdemesanterior = qtdemesanterior,
                qtdenascimento = qtdenascimento,
                qtdemorte = qtdemorte,
                qtdeatual = qtdeatual,
                vendaqtde = vendaqtde,
                vendapesoindividualemkg = vendapesoindividualemkg,
                vendarendimentocarcaca = vendarendimentocarcaca,
                vendapesoindividualemarroba = vendapesoindividualemarroba,
                vendavalorunitario = vendavalorunitario,
                vendavalorunitarioreaiscabeca = vendavalorunitarioreaiscabeca,
                qtdecomprada = qtdecomprada,
                pesomediocompra = pesomediocompra,
                valormedioreaisporcabeca = valormedioreaisporcabeca,
                valormedioreaisporkg = valormedioreaisporkg,
                qtdemovimentoentrada = qtdemovimentoentrada,
                qtdemovimentosaida = qtdemovimentosaida,
                pesomediosaida = pesomediosaida,
                pesomediomesanterior = pesomediomesanterior,
                pesomedioatual = pesomedioatual,
                iscadastrocompleto = iscadastrocompleto,
                uaareanaoinovada = uaareanaoinovada,
                uaareainovada = uaareainovada,
                uatotal = uatotal,
                pesomedioentrada = pesomedioentrada
            };
            #endregion
        }
    }
}
