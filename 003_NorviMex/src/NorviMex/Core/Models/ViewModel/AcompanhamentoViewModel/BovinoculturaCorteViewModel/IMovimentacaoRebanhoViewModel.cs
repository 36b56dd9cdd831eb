/*
 * Contract for one herd category row. The row covers stock counts, births, deaths, sales,
 * purchases, entries, exits, average weights and animal-unit totals. Some members are read-only
 * through this interface, and CalcularTudo is its only operation.
 */
namespace NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel
{
    public interface IMovimentacaoRebanhoViewModel
    {
        int educdominioidcategoria { get; set; }

        string categoria { get; }

        string destino { get; set; }

        string ordem { get; }

        /// <summary>
        /// This is nullable, so an unfilled input can be told apart from an entered zero.
        /// </summary>
        int? qtdemesanterior { get; set; }

        int? qtdenascimento { get; set; }

        int? qtdemorte { get; set; }

        int qtdeatual { get; }

        int? vendaqtde { get; set; }

        decimal? vendapesoindividualemkg { get; set; }

        int? vendarendimentocarcaca { get; set; }

        decimal? vendapesoindividualemarroba { get; }

        decimal? vendavalorunitario { get; set; }

        decimal? vendavalorunitarioreaiscabeca { get; }

        int? qtdecomprada { get; set; }

        decimal? pesomediocompra { get; set; }

        decimal? valormedioreaisporcabeca { get; set; }

        decimal? valormedioreaisporkg { get; }

        int qtdemovimentoentrada { get; }

        /// <summary>
        /// Unlike qtdemovimentoentrada, this exit count can be assigned through the interface.
        /// </summary>
        int qtdemovimentosaida { get; set; }

        decimal? pesomediosaida { get; set; }

        decimal? pesomediomesanterior { get; set; }

        decimal? pesomedioatual { get; set; }

        bool iscadastrocompleto { get; set; }

        decimal? uaareanaoinovada { get; set; }

        decimal? uaareainovada { get; set; }

        decimal? uatotal { get; set; }

        decimal? pesomedioentrada { get; set; }

        string msgValorUnitario { get; }

        int acompbovcorteid { get; }

        int acompbovcortecategoriaid { get; }

        /// <summary>
        /// It returns nothing, so any results it produces must be read back through the properties.
        /// </summary>
        void CalcularTudo();
    }
}
