/*
 * Holds one horticulture diagnosis for a person, stored by sqlite-net as a single SQLite row, with
 * two child collections kept in their own tables. The option answers and average-production rows
 * carry a diagnosticohorticulturaid field. The lists on this class are excluded from storage, so
 * loading a diagnosis leaves them unfilled until a caller queries the child tables and assigns
 * them. The remaining members record management practices, labour shares, soil and irrigation
 * habits, marketing, and eight section statuses.
 */
using SQLite;
using System;
using System.Collections.Generic;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticohorticultura")]
    public class educturmadiagnosticohorticultura : IDiagnostico
    {


        /// <summary>
        /// Flag que diz se o diagnostico deste produtor esta 
        /// finalizado ou nao
        /// </summary>
        public bool isfinalizado { get; set; }

        /// <summary>
        /// Flag que diz se o diagnostico deste produtor esta 
        /// iniciado ou nao
        /// </summary>
        public bool isiniciado { get; set; }



        /// <summary>
        /// Flag que diz se o diagnostico deste produtor esta 
        /// sincronizado ou nao
        /// </summary>
        public bool issincronizado { get; set; }

        /// <summary>
        /// Flag que diz se o diagnostico deste produtor esta 
        /// em edição ou nao
        /// </summary>
        public bool iseditando { get; set; }

        /// <summary>
        /// Para saber qual foi o usuario que gerou este diagnostico
        /// </summary>

        public int usuarioid { get; set; }

        /// <summary>
        /// The primary key is stored as column "id", and its property name matches the
        /// diagnosticohorticulturaid field on the child row classes.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticohorticulturaid { get; set; }

        /// <summary>
        /// [Ignore] keeps sqlite-net from creating or filling a column for this list. It is
        /// therefore null after a query, and saving the diagnosis does not save its items.
        /// </summary>
        [Ignore]
        public virtual List<educturmadiagnosticohorticulturaopcaoresposta> educturmadiagnosticohorticulturaopcaoresposta { get; set; }

        /// <summary>
        /// The same rule as the option list applies: production rows must be saved and loaded
        /// through their own table.
        /// </summary>
        [Ignore]
        public virtual List<educturmadiagnosticohorticulturaproducaomedia> educturmadiagnosticohorticulturaproducaomedia { get; set; }
        public int educturmadiagnosticohorticulturaid { get; set; }
        public int educturmapessoaid { get; set; }
        /// <summary>
        /// Unlike the poultry and swine diagnoses, the property link here is nullable, so a
        /// diagnosis can be stored with no property.
        /// </summary>
        public int? educturmapessoapropriedadeid { get; set; }
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }
        public string fazadministracaoproducao { get; set; }
        /// <summary>
        /// naohaoutrapessoa is nullable and sits alongside two name/link pairs for representatives.
        /// No rule here ties the flag to whether those names are filled.
        /// </summary>
        public bool? naohaoutrapessoa { get; set; }
        public string pessoarepresentante1nome { get; set; }
        public string pessoarepresentante1vinculo { get; set; }
        public string pessoarepresentante2nome { get; set; }
        public string pessoarepresentante2vinculo { get; set; }
        public int? tempocultivohortalicas { get; set; }
        public int? tempocultivofrutas { get; set; }
        public int? tempocultivooutrasatividadesrurais { get; set; }
        public int? tempocultivooutrasatividades { get; set; }
        /// <summary>
        /// These yes/no practice flags are plain bool, so a new or unset answer reads as false and
        /// cannot be told apart from an explicit no.
        /// </summary>
        public bool fazcontroledatacalagem { get; set; }
        public bool fazcontroledataplantio { get; set; }
        public bool fazcontroleproducao { get; set; }
        public bool fazexecutaplanejamento { get; set; }
        public bool fazcronograma { get; set; }
        public bool fazanotacoesdespesareceita { get; set; }
        /// <summary>
        /// Percentages are nullable integers, and nothing here keeps them within 0 to 100 or makes
        /// the labour shares add up.
        /// </summary>
        public int? porccarteiraassinada { get; set; }
        public int? porccontratotrabalho { get; set; }
        public int? porcapenasrecibado { get; set; }
        public int? porcnaotemcontrole { get; set; }
        public int? porcmaoobracontratada { get; set; }
        public string funcionarioparticipoutreinamento { get; set; }
        public bool proprietarioparticipoutreinamento { get; set; }
        public string quaistreinamentos { get; set; }
        public string acessopropriedade { get; set; }
        public bool possuienergiaeletrica { get; set; }
        public string principalfonteinformacao { get; set; }
        public string informacaoquemaisrecebe { get; set; }
        public string informacaoquetemmaiscarencia { get; set; }
        public bool realizouamostragemanalisesolo { get; set; }
        public bool realizoucorrecaosolo { get; set; }
        public bool adotarotacaoculturas { get; set; }
        public string realizaescalonamentoplantio { get; set; }
        public string frequenciaiirigacao { get; set; }
        public bool adotarotacaodeprincipioativoagroquimico { get; set; }
        /// <summary>
        /// Fertiliser type and fertilisation practice each have a companion text field ending in
        /// outra beside the main free-text answer.
        /// </summary>
        public string relacaoaotipodeadubo { get; set; }
        public string relacaoaotipodeadubooutra { get; set; }
        public string relacaoadubacao { get; set; }
        public string relacaoadubacaooutra { get; set; }
        public bool? realizacomercializacaoformal { get; set; }
        public string realizaprocessamentodosprodutos { get; set; }
        public string porcentagemcomercializada { get; set; }
        public string conhecimentoeminformatica { get; set; }
        public string sonhodoprodutor { get; set; }
        public string observacaofinal { get; set; }
        public string condicao { get; set; }


        /// <summary>
        /// There are eight section statuses, with 0201 and 0202 declared between 02 and 03. Each is
        /// Pendente on a new object and is replaced by the stored value when a row is loaded.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_0201 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_0202 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_04 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_05 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_06 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

    }
}
