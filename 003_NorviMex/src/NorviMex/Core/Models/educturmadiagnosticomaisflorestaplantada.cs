/*
 * Describes one row of the local SQLite table educturmadiagnosticomaisflorestaplantada as a
 * property bag mapped by sqlite-net attributes and implementing IDiagnostico, with no methods and
 * no checks of its own. Almost every answer is stored as text, so the model accepts any string or
 * null and does no parsing. Two nullable timestamps and a few nullable ints sit alongside the
 * text. Three status fields begin at Pendente on each new instance.
 */
namespace NorviMex.Core.Models
{
    using NorviMex.Core.Models.Enums;
    using SQLite;
    using System;
    using Xamarin.Forms;

    [Table("educturmadiagnosticomaisflorestaplantada")]
    public class educturmadiagnosticomaisflorestaplantada : IDiagnostico
    {
        /// <summary>
        /// The four is-flags are non-nullable, so each starts false on a new record.
        /// </summary>
        public bool isfinalizado { get; set; }

        public bool isiniciado { get; set; }

        public bool issincronizado { get; set; }

        public bool iseditando { get; set; }

        public int usuarioid { get; set; }

        /// <summary>
        /// The key property is stored under the column name id. sqlite-net assigns it on insert and
        /// writes it back to the object, so it is 0 until the first insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("id")]
        public int diagnosticomaisflorestaplantadaid { get; set; }

        /// <summary>
        /// A separate ordinary int column, not the key. It is 0 on a new instance and is not tied
        /// to the id column by anything in this class.
        /// </summary>
        public int educturmadiagnosticomaisflorestaplantadaid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public int educturmapessoaid { get; set; }
        public string utilizafitossanitario { get; set; }
        /// <summary>
        /// Nullable DateTime fields hold null until set; the model does not fill either timestamp,
        /// or the user id beside them, automatically.
        /// </summary>
        public Nullable<System.DateTime> auditoriadatahora { get; set; }
        public Nullable<int> auditoriausuairoid { get; set; }
        public Nullable<System.DateTime> datapreenchimento { get; set; }
        public Nullable<int> quantotempoatividade { get; set; }
        /// <summary>
        /// tipodeorganizacao and tipoorganizacaoqual are independent text fields; nothing clears
        /// one when the other changes.
        /// </summary>
        public string tipodeorganizacao { get; set; }
        public string tipoorganizacaoqual { get; set; }
        public string tipodeplantioseringueira { get; set; }
        public string tipodecapina { get; set; }
        public string campinasrealizadas { get; set; }
        public string analisequimicadosolo { get; set; }
        public string corretivofertilizante { get; set; }
        public string irrigacao { get; set; }
        public string tipodeirrigacao { get; set; }
        public string conducaodecopa { get; set; }
        public string custosdeimplantacaodalavoura { get; set; }
        public string mudascompradas { get; set; }
        public string espacamentoutilizado { get; set; }
        public string producaoemkgdecoaguloporpeano { get; set; }
        public string quantidadeproducao { get; set; }
        public string numerodeplantasemproducao { get; set; }
        public string numerodeplantasnovas { get; set; }
        public string custosdeproducaoseringueira { get; set; }
        public string anatacoesgastosanuais { get; set; }
        public string anotacoesoucontroledecusto { get; set; }
        public string resultadoscomercializacao { get; set; }
        public string defensivoagricola { get; set; }
        public string cortesadotadonalavoura { get; set; }
        public string especifique { get; set; }
        public string frequenciadesangria { get; set; }
        public string periodicidadedacoleta { get; set; }
        public string coletaquantas { get; set; }
        public string estimulantesangria { get; set; }
        public string maodeobracapacitada { get; set; }
        public string capacitacaoatualizacao { get; set; }
        public string sonhoprodutor { get; set; }
        public string observacoesfinais { get; set; }
        /// <summary>
        /// Five groups of five text fields, with suffixes 1 to 5, give a fixed number of slots. A
        /// sixth entry has no field to go in, and unused slots stay null.
        /// </summary>
        public string tamanhoarea1 { get; set; }
        public string ano1 { get; set; }
        public string numeroplantas1 { get; set; }
        public string sangrando1 { get; set; }
        public string cloneutilizado1 { get; set; }
        public string tamanhoarea2 { get; set; }
        public string ano2 { get; set; }
        public string numeroplantas2 { get; set; }
        public string sangrando2 { get; set; }
        public string cloneutilizado2 { get; set; }
        public string tamanhoarea3 { get; set; }
        public string ano3 { get; set; }
        public string numeroplantas3 { get; set; }
        public string sangrando3 { get; set; }
        public string cloneutilizado3 { get; set; }
        public string tamanhoarea4 { get; set; }
        public string ano4 { get; set; }
        public string numeroplantas4 { get; set; }
        public string sangrando4 { get; set; }
        public string cloneutilizado4 { get; set; }
        public string tamanhoarea5 { get; set; }
        public string ano5 { get; set; }
        public string numeroplantas5 { get; set; }
        public string sangrando5 { get; set; }
        public string cloneutilizado5 { get; set; }
        public string informacaopreliminar { get; set; }
        public string solofoliar { get; set; }
        public string correcaodesolo { get; set; }
        public string frequenciaanos { get; set; }
        public string produtoutilizado { get; set; }
        public string concentracaoproporcao { get; set; }
        public string intervalodeaplicacao { get; set; }
        public string quaiscursos { get; set; }
        public string capacitacaoatualizacaoquais { get; set; }
        public string regimedetrabalho { get; set; }
        public string trbalhaemparceria { get; set; }
        public string parceriaoutro { get; set; }
        public string principalcomprador { get; set; }

        /// <summary>
        /// The three situacao fields start at Pendente through initializers; values read from the
        /// table are set after construction and replace them.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
    }
}
