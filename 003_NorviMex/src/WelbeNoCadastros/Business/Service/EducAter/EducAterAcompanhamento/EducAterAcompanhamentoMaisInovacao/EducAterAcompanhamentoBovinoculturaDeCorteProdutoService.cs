using NorviMex.Core.Models.Poco.Educ.EducAter;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Repository;
using GARSAREL.Framework.Util.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeNoCadastros.Business.Service.EducAter.EducAterAcompanhamento.EducAterAcompanhamentoMaisInovacao
{
    /// <summary>
    /// Stock-record calculator for one category row per month: animal units, current head count and
    /// completeness, with changes carried to the next category of the same sex and to later months.
    /// </summary>
    public class EducAterAcompanhamentoBovinoculturaDeCorteProdutoService
    {
        /// <summary>
        /// Bezerro(a)
        /// Bezerro(a)/Desmama
        /// Novilha (+ 12 até 24 meses)
        /// Novilha (Mais de 24 meses)
        /// Garrote(+12 até 24 meses)
        /// Touros(Mais de 24 meses)
        /// Vacas(Mais de 24 meses)
        /// PesoReferencia 450Kg
        /// Utilizar a seguinte fórmula para o cálculo: UA = nº cabeças X peso animal / 450 (exemplo: para um bezerro: 105 x 90/450 = 21)
        /// </summary>
        public Dictionary<int, BovinoculturaCorteCategoriaPoco> ListaCategoria = new List<BovinoculturaCorteCategoriaPoco>()
        {
             new BovinoculturaCorteCategoriaPoco(1101,"F",105),
             new BovinoculturaCorteCategoriaPoco(1102,"F",250),
             new BovinoculturaCorteCategoriaPoco(1103,"F",360),
             new BovinoculturaCorteCategoriaPoco(1104,"F",450),
             new BovinoculturaCorteCategoriaPoco(1105,"M",120),
             new BovinoculturaCorteCategoriaPoco(1106,"M",305),
             new BovinoculturaCorteCategoriaPoco(1107,"M",450),
             new BovinoculturaCorteCategoriaPoco(1108,"M",600),
        }.ToDictionary(c => c.educdominioidcategoria, d => d);

        /// <summary>
        /// Animal units for the non-innovated area are head count times the category reference
        /// weight over 450 kg; for 1101, 90 head give 90 x 105 / 450 = 21.
        /// </summary>
        public decimal CalcularAreaNaoInovada(int educdominioidcategoria, int quantidade)
        {
            decimal valor = (decimal)quantidade * PesoReferencia(educdominioidcategoria);
            return valor / 450;
        }
        /// <summary>
        /// The six innovated-area counts are summed, with null read as zero, then weighted like the
        /// non-innovated area; counts 10 and 20 in category 1105 give 30 x 120 / 450 = 8.
        /// </summary>
        public decimal CalcularAreaInovada(educateracompanhamentomaisinovacaoproduto educateracompanhamentomaisinovacaoproduto)
        {
            int educdominioidcategoria = educateracompanhamentomaisinovacaoproduto.educdominioidcategoria;
            int qtdeareainovada1 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada1 ?? 0;
            int qtdeareainovada2 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada2 ?? 0;
            int qtdeareainovada3 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada3 ?? 0;
            int qtdeareainovada4 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada4 ?? 0;
            int qtdeareainovada5 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada5 ?? 0;
            int qtdeareainovada6 = educateracompanhamentomaisinovacaoproduto.qtdeareainovada6 ?? 0;
            // Casting the first term to decimal makes the whole sum decimal, so the later division
            // by 450 keeps its fraction instead of truncating.
            decimal valor = (decimal)qtdeareainovada1 + qtdeareainovada2 + qtdeareainovada3 + qtdeareainovada4 + qtdeareainovada5 + qtdeareainovada6;
            valor = valor * PesoReferencia(educdominioidcategoria);
            return valor / 450;
        }
        /// <summary>
        /// Current head count is previous month plus births, purchases and incoming transfers,
        /// minus deaths, sales and outgoing transfers; null counts read as zero. The result can be
        /// negative, and CalcularSituacao marks such a record incomplete.
        /// </summary>
        public int CalcularQtdeAtual(educateracompanhamentomaisinovacaoproduto educateracompanhamentomaisinovacaoproduto)
        {
            //Obs:. O campo QtdeAtual irá validar os valores inseridos nos campos: mês anterior, nascimento, morte, compra, venda e outras movimentações (entradas e saídas) e não poderá ser feito o salvamento caso a quantidade atual seja menor que zero. 
            //    Caso for válido, apresentar um sistema de semáforo (verde e vermelho)
            int qtdemesanterior = educateracompanhamentomaisinovacaoproduto.qtdemesanterior ?? 0;
            int qtdenascimento = educateracompanhamentomaisinovacaoproduto.qtdenascimento ?? 0;
            int qtdemorte = educateracompanhamentomaisinovacaoproduto.qtdemorte ?? 0;
            int qtdecomprada = educateracompanhamentomaisinovacaoproduto.qtdecomprada ?? 0;
            int vendaqtde = educateracompanhamentomaisinovacaoproduto.vendaqtde ?? 0;

            return qtdemesanterior + qtdenascimento - qtdemorte + qtdecomprada - vendaqtde - educateracompanhamentomaisinovacaoproduto.qtdemovimentosaida + educateracompanhamentomaisinovacaoproduto.qtdemovimentoentrada;
        }
        /// <summary>
        /// Throws KeyNotFoundException for a category id outside ListaCategoria, so every row must
        /// carry one of the eight ids.
        /// </summary>
        public int PesoReferencia(int dominioid)
        {
            int valor = ListaCategoria[dominioid].PesoReferencia;
            return valor;
        }
        /// <summary>
        /// Fills the derived fields before storage. When iscalcularsituacao is false the record is
        /// always marked incomplete, which is how cascaded rows are written.
        /// </summary>
        public void MontarParaSalvar(educateracompanhamentomaisinovacaoproduto instancia, bool iscalcularsituacao = true)
        {
            //UA(area) = vem da tabela de domínio /450 (peso) --> variável fixa (selecionada do combobox)
            //Area inovada
            //UA(area) = Qtde área inovada 1+2+3+4+5+6 --> variável (campo digitável)
            //UA(area) = UA total 
            //Quantidade atual --> Mês Anterior(digitável), Nascimento (digitável), Morte (digitável), Comprada (digitável), Vendida(digitável), Outras movimentações (entrada)(digitável), Outras movimentações(saída)(digitável) 
            instancia.qtdeatual = CalcularQtdeAtual(instancia);
            instancia.uaareanaoinovada = CalcularAreaNaoInovada(instancia.educdominioidcategoria, instancia.qtdeatual);
            // The non-innovated units above are computed from qtdeatual after its recalculation,
            // so they reflect the new head count.
            instancia.uaareainovada = CalcularAreaInovada(instancia);
            instancia.uatotal = instancia.uaareanaoinovada + instancia.uaareainovada;

            //teste para ver se pode finalizar validando tudo
            if (iscalcularsituacao)
                CalcularSituacao(instancia);
            else
                instancia.iscadastrocompleto = false;
        }
        /// <summary>
        /// Copies this row's outgoing transfers and outgoing mean weight into the incoming fields
        /// of the next higher category id of the same sex in the same monthly record, then
        /// recomputes and saves that row.
        /// </summary>
        public void RecalcularQtdeAtualDaProximaCategoria(RepositoryWrapper repository, educateracompanhamentomaisinovacaoproduto instancia)
        {
            // Ids are compared numerically, so the female chain is 1101 to 1104 and the male chain
            // 1105 to 1108. For the last id of a chain this yields 0, which matches no row, and
            // nothing is updated.
            var educdominioidcategoriaProximo = ListaCategoria.Where(c => c.Key > instancia.educdominioidcategoria && c.Value.tipo == ListaCategoria[instancia.educdominioidcategoria].tipo)
                                                                    .Select(c => c.Value.educdominioidcategoria)
                                                                    .FirstOrDefault();
            if (ListaCategoria.Any())
            {
                //deve atualizar a quantidade atual e o peso atual da próxima categoria
                var educateracompanhamentomaisinovacaoprodutoProximo = repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.acompbovcorteid == instancia.acompbovcorteid && c.educdominioidcategoria == educdominioidcategoriaProximo).SingleOrDefault();
                if (educateracompanhamentomaisinovacaoprodutoProximo != null)
                {
                    //Obs:. As informações A, P, D, O das categorias irão alimentar automaticamente a próxima categoria no campo “movimentação de entrada (nº cabeça)" e no "peso médio (kg) entrada" no formulário exemplo: o mês anterior de bezerro recebe as informções de movimentação de entrada e peso médio(kg) entrada de bezerro e se for bezerra recebe o mes anterior de bezerra
                    educateracompanhamentomaisinovacaoprodutoProximo.qtdemovimentoentrada = instancia.qtdemovimentosaida;
                    educateracompanhamentomaisinovacaoprodutoProximo.pesomedioentrada = instancia.pesomediosaida;
                    new EducAterAcompanhamentoBovinoculturaDeCorteProdutoService().MontarParaSalvar(educateracompanhamentomaisinovacaoprodutoProximo, false);
                    repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(educateracompanhamentomaisinovacaoprodutoProximo);
                }
            }
        }
        /// <summary>
        /// Loads every later month of this category for the same property, sorted by year and
        /// month, so each month can take the previous month's result as its starting count.
        /// </summary>
        public void RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(RepositoryWrapper repository, int educturmapessoapropriedadeid, int educdominioidcategoria, int anomes, int qtdeatual)
        {
            var listaMesmaCategoriaDeTodosOsMesesAcima =  repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodosComAcompanhamento()
                                  .Where(c => c.educateracompanhamentomaisinovacao.educturmapessoapropriedadeid == educturmapessoapropriedadeid && c.educdominioidcategoria == educdominioidcategoria && c.educateracompanhamentomaisinovacao.anomes > anomes)
                                  .OrderBy(c=>c.educateracompanhamentomaisinovacao.ano)
                                  .ThenBy(c=>c.educateracompanhamentomaisinovacao.mes)
                                  .ToList();

           // Overload resolution picks the in-memory version taking the list; the repository is
           // only touched again to save the whole list.
           RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(listaMesmaCategoriaDeTodosOsMesesAcima, qtdeatual);

            repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(listaMesmaCategoriaDeTodosOsMesesAcima);

        }
        /// <summary>
        /// Vai recalcular os meses e os próximos meses
        /// </summary>
        /// <param name="listaMesmaCategoriaDeTodosOsMesesAcima"></param>
        /// <param name="qtdeatual"></param>
        public void RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(List<educateracompanhamentomaisinovacaoproduto> listaMesmaCategoriaDeTodosOsMesesAcima, int qtdeatual )
        {
            // The order of the list matters: each row's previous-month count is the current count
            // just computed for the row before it.
            foreach( var educateracompanhamentomaisinovacaoproduto in listaMesmaCategoriaDeTodosOsMesesAcima)
            {
                educateracompanhamentomaisinovacaoproduto.qtdemesanterior = qtdeatual;
                new EducAterAcompanhamentoBovinoculturaDeCorteProdutoService().MontarParaSalvar(educateracompanhamentomaisinovacaoproduto, false);
                qtdeatual = educateracompanhamentomaisinovacaoproduto.qtdeatual;
            }
        }
        /// <summary>
        /// Marks a record complete only when every group of related fields is either entirely zero
        /// or entirely filled, previous-month data is present and consistent, and the head count
        /// does not go negative. The first failing check sets false and returns.
        /// </summary>
        public void CalcularSituacao(educateracompanhamentomaisinovacaoproduto instancia)
        {
            //se qualquer campo que tiver outro campo vazio automaticamente indica como "incompleto"
            //Um cadastro está completo quando apresenta todas as informações dos itens de suas 4 categorias. 
            //Ou seja, a categoria macho que deverá ter as informações de Touro, Garrote e Bezerro devidamente preenchidas e a categoria fêmea deverá ter as informações de Vaca, Novilha e Bezerra devidamente preenchidas.
            //Esta informação deverá valer igual para todos os itens de categoria
            //Caso contrário, indicar como “Incompleto”.
            //vendar qtd, vendapeso, vendarendimento, vendavalor

            bool[] campoprenchido_venda = new bool[4] { (instancia.vendaqtde ?? 0) != 0, (instancia.vendapesoindividualemkg ?? 0) != 0, (instancia.vendarendimentocarcaca ?? 0) != 0, (instancia.vendavalorunitario ?? 0) != 0 };
            // A partly filled sale fails.
            var isAlgumCampoPreenchidoVenda = campoprenchido_venda.Any(c => c);
            if (isAlgumCampoPreenchidoVenda)
            {
                if (!campoprenchido_venda.All(c => c))
                {
                    instancia.iscadastrocompleto = false;
                    return;
                }
            }
            //compra e catitude/mes
            bool[] campoprenchido_compra_e_media = new bool[3] { (instancia.qtdecomprada ?? 0) != 0, (instancia.pesomediocompra ?? 0) != 0, (instancia.valormedioreaisporcabeca ?? 0) != 0 };
            var isAlgumCampoPreenchidoCompra_e_media = campoprenchido_compra_e_media.Any(c => c);
            if (isAlgumCampoPreenchidoCompra_e_media)
            {
                if (!campoprenchido_compra_e_media.All(c => c))
                {
                    instancia.iscadastrocompleto = false;
                    return;
                }
            }
            //saída
            bool[] campoprenchido_pesomediosaida = new bool[2] { instancia.qtdemovimentosaida != 0, (instancia.pesomediosaida ?? 0) != 0 };
            var isAlgumCampoPreenchido_pesomediosaida = campoprenchido_pesomediosaida.Any(c => c);
            if (isAlgumCampoPreenchido_pesomediosaida)
            {
                if (!campoprenchido_pesomediosaida.All(c => c))
                {
                    instancia.iscadastrocompleto = false;
                    return;
                }
            }

            //Campos "Número de cabeças mês anterior" deverão ter pelo menos as informações de peso para serem considerados como completo, 
            //sendo que o mês do início do projeto e o mês posterior deverão ser obrigatoriedade no caso do peso médio do mês anterior
            if (instancia.qtdemesanterior == null || instancia.qtdemesanterior < 0)
            {
                instancia.iscadastrocompleto = false;
                return;
            }
            // Head count and mean weight must agree: a weight with no animals or animals with no
            // weight both fail.
            if (instancia.qtdemesanterior <= 0 && (instancia.pesomediomesanterior ?? 0) != 0 || instancia.qtdemesanterior > 0 && (instancia.pesomediomesanterior ?? 0) == 0)
            {
                instancia.iscadastrocompleto = false;
                return;
            }
            if (instancia.qtdeatual == 0 && (instancia.pesomedioatual ?? 0) != 0 || instancia.qtdeatual != 0 && (instancia.pesomedioatual ?? 0) == 0)
            {
                instancia.iscadastrocompleto = false;
                return;
            }

            //calcular a quantidade atual menor que zeor
            int qtdemesanterior = instancia.qtdemesanterior ?? 0;
            int qtdenascimento = instancia.qtdenascimento ?? 0;
            int qtdemorte = instancia.qtdemorte ?? 0;
            int vendaqtde = instancia.vendaqtde ?? 0;
            int qtdecomprada = instancia.qtdecomprada ?? 0;
            int qtdemovimentoentrada = instancia.qtdemovimentoentrada;
            int qtdemovimentosaida = instancia.qtdemovimentosaida;
            // Repeats the head-count formula from CalcularQtdeAtual on the current field values,
            // so a negative stock balance blocks completion.
            int calculo = qtdemesanterior + qtdenascimento - qtdemorte - vendaqtde + qtdecomprada + qtdemovimentoentrada - qtdemovimentosaida;
            if (calculo < 0)
            {
                instancia.iscadastrocompleto = false;
                return;
            }
            //se conseguir chegar até aqui automaticamente vem como 1 pois os campos foram preenchidos 
            instancia.iscadastrocompleto = true;
        }

        /// <summary>
        /// Save order matters: derived fields first, then the row, then the next category, then
        /// later months, which start from this row's new qtdeatual.
        /// </summary>
        public void SalvarEdicao(RepositoryWrapper repository, educateracompanhamentomaisinovacaoproduto instancia)
        {
            MontarParaSalvar(instancia);
            if (instancia.educateracompanhamentomaisinovacaoid == 0)
                repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Incluir(instancia);
            else
                repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(instancia);

            // SingleOrDefault can return null here; the next-month cascade then is skipped.
            var educateracompanhamentomaisinovacao = repository.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Where(c => c.educateracompanhamentomaisinovacaoid == instancia.educateracompanhamentomaisinovacaoid).SingleOrDefault();
            RecalcularQtdeAtualDaProximaCategoria(repository, instancia);
            if (educateracompanhamentomaisinovacao != null)
                RecalcularQtdeAtualDosProximosMesesDaMesmaCategoria(repository, educateracompanhamentomaisinovacao.educturmapessoapropriedadeid, instancia.educdominioidcategoria, educateracompanhamentomaisinovacao.anomes, instancia.qtdeatual);
        }
        /// <summary>
        /// Returns the latest monthly record of this property strictly before the given month, or
        /// null when none exists.
        /// </summary>
        public educateracompanhamentomaisinovacao RetornarAnterior(RepositoryWrapper repository, int educturmapessoapropriedadeid, AnoMesUtil anomesUtil)
        {
            return repository.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid && c.anomes < anomesUtil.AnoMes)
                                                .OrderByDescending(c => c.anomes)
                                                .FirstOrDefault();
        }
        /// <summary>
        /// Only the two weight fields are taken from the form; all other values come from the
        /// stored row, so completeness is judged on stored counts without recomputing them.
        /// </summary>
        public void SalvarEdicaoInventario(RepositoryWrapper repository, educateracompanhamentomaisinovacaoproduto instancia)
        {
            //instancia que veio do formulário do parametro não tá com a calculadora da pra saber se o cadastro tá válido ou não
            //chumbar setup apenas os campos que chegou até aqui permitindo alterar
            var instanciaCompleta = repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c => c.educateracompanhamentomaisinovacaoprodutoid == instancia.educateracompanhamentomaisinovacaoprodutoid).Single();
            instanciaCompleta.pesomedioatual = instancia.pesomedioatual;
            instanciaCompleta.pesomediomesanterior = instancia.pesomediomesanterior;
            CalcularSituacao(instanciaCompleta);
            repository.EducAterAcompanhamentoMaisInovacaoProdutoRepository.Alterar(instanciaCompleta);
        }
    }

}
