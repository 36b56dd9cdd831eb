/*
 * Maps one herd category line of a follow-up record to its own SQLite table. Raw entries (counts,
 * sales, purchases, exits, weights) sit beside values the movement view model derives from them,
 * such as weight after yield, value per head and value per kg, so a stored row keeps the last
 * computed results. The parent record is referenced by key and, through an ignored property, by
 * object.
 */
using SQLite;

namespace NorviMex.Core.Models.Sqlite.Acompanhamento
{
    [Table("educateracompanhamentomaisinovacaoproduto")]
    public class educateracompanhamentomaisinovacaoproduto
    {
        /// <summary>
        /// Stored in column id; the key of the parent is the separate acompbovcorteid below.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int acompbovcortecategoriaid { get; set; }
        public int acompbovcorteid { get; set; }

        public int educateracompanhamentomaisinovacaoid { get; set; }
        public int educateracompanhamentomaisinovacaoprodutoid { get; set; }

        /// <summary>
        /// Must match one of the ids in the view model's category list (1101 to 1108), or building
        /// the view model from this row throws.
        /// </summary>
        public int educdominioidcategoria { get; set; }
        public string categoria { get; set; }
        
        public int? qtdemesanterior { get; set; }

        /// <summary>
        /// Nascimento
        /// </summary> 
        public int? qtdenascimento { get; set; }

        /// <summary>
        /// Mortalidade
        /// </summary>
        public int? qtdemorte { get; set; }

        /// <summary>
        /// Not nullable, unlike the other counts; the view model recomputes it as previous plus
        /// births minus deaths minus sales plus purchases plus entries minus exits.
        /// </summary>
        public int qtdeatual { get; set; }
         
        /// <summary>
        /// Venda Qtde.
        /// </summary>
        public int? vendaqtde { get; set; }

        /// <summary>
        /// Venda P. Ind (kg) 
        /// </summary>
        public decimal? vendapesoindividualemkg { get; set; }

        /// <summary>
        /// Venda Rendimento carcaça (%) EX: 45,50,60
        /// </summary>
        public int? vendarendimentocarcaca { get; set; }

        /// <summary>
        /// Written by the view model as kg weight times carcass yield over 100, divided by 15,
        /// rounded to two places.
        /// </summary>
        public decimal? vendapesoindividualemarroba { get; set; }

        public decimal? vendavalorunitario { get; set; }

        public decimal? vendavalorunitarioreaiscabeca { get; set; }

        /// <summary>
        /// Compra Qtde.
        /// </summary>
        public int? qtdecomprada { get; set; } 

        /// <summary>
        /// Compra P.M. (kg)
        /// </summary>
        public decimal? pesomediocompra { get; set; }

        public decimal? valormedioreaisporcabeca { get; set; }

        /// <summary>
        /// Derived as value per head over purchase weight, rounded to two places; null when either
        /// is zero or missing.
        /// </summary>
        public decimal? valormedioreaisporkg { get; set; }
        
        public int qtdemovimentoentrada { get; set; }
        
        public int qtdemovimentosaida { get; set; }
        
        public decimal? pesomediosaida { get; set; }
        
        public decimal? pesomediomesanterior { get; set; }
        
        public decimal? pesomedioatual { get; set; }

        public bool iscadastrocompleto { get; set; }        
        
        public decimal? uaareanaoinovada { get; set; }
        
        public decimal? uaareainovada { get; set; }
        
        public decimal? uatotal { get; set; }
        
        public decimal? pesomedioentrada { get; set; }
        public string msgValorUnitario { get; set; }
        
        #region Area inovada 1 a 6
        /// <summary>
        /// Área inovada 1
        /// </summary>
        public int? qtdeareainovada1 { get; set; }

        /// <summary>
        /// Área inovada 2
        /// </summary>
        public int? qtdeareainovada2 { get; set; }

        /// <summary>
        /// Área inovada 3
        /// </summary>
        public int? qtdeareainovada3 { get; set; }

        /// <summary>
        /// Área inovada 4
        /// </summary>
        public int? qtdeareainovada4 { get; set; }

        /// <summary>
        /// Área inovada 5
        /// </summary>
        public int? qtdeareainovada5 { get; set; }

        /// <summary>
        /// Área inovada 6
        /// </summary>
        public int? qtdeareainovada6 { get; set; } 
        #endregion

        /// <summary>
        /// Not a column; only a navigation link to the parent record.
        /// </summary>
        [Ignore]
        public educateracompanhamentomaisinovacao educateracompanhamentomaisinovacao { get; set; }

    }
}
