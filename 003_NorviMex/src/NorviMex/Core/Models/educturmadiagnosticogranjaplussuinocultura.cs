/*
 * Holds one swine farm diagnosis for a person and property as one SQLite row mapped by sqlite-net.
 * It follows the poultry diagnosis layout: IDiagnostico workflow flags and the creating user come
 * first. Then come delivery and batch figures by production stage, nine numbered questions, and
 * answers on labour, biosecurity, environment and cost. Seven section statuses close the class. It
 * carries only data, and no member computes or checks anything.
 */
using SQLite;
using System;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticogranjaplussuinocultura")]
    public class educturmadiagnosticogranjaplussuinocultura : IDiagnostico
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
        /// The blank lines do not detach the attributes, which still apply to the next property.
        /// That makes it the auto-increment key stored in column "id", 0 until sqlite-net writes
        /// back the generated value on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]

        public int diagnosticogranjaplussuinoculturaid { get; set; }

        /// <summary>
        /// An ordinary integer column, independent of the generated key, that holds 0 unless a
        /// caller sets it.
        /// </summary>
        public int educturmadiagnosticogranjaplussuinoculturaid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public int educturmapessoaid { get; set; }
        /// <summary>
        /// The nullable audit fields stay NULL in the table until something assigns them.
        /// </summary>
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }
        public string modeloproducao { get; set; }
        /// <summary>
        /// Head counts, average weights and batch quantities are strings. Decimals or blanks
        /// therefore pass through unchecked, and any arithmetic needs parsing first.
        /// </summary>
        public string cabecasentreguesupl { get; set; }
        public string pesomedioupl { get; set; }
        public string cabecasentreguescrechario { get; set; }
        public string pesomediocrechario { get; set; }
        public string cabecaentreguetwf { get; set; }
        public string pesomediotwf { get; set; }
        public string quantidadelotescrechario { get; set; }
        public string quantidadelotesterminacao { get; set; }
        public string quantidadeloteswf { get; set; }
        /// <summary>
        /// atividadesuino is free text alongside modeloproducao, and neither is restricted to a
        /// fixed set of values here.
        /// </summary>
        public string atividadesuino { get; set; }
        public string distanciafriorifico { get; set; }
        public string consumomedioanimais { get; set; }
        /// <summary>
        /// There are nine free-text question answers here, one more than the poultry model, so code
        /// that handles both must not assume the same count.
        /// </summary>
        public string questao1 { get; set; }
        public string questao2 { get; set; }
        public string questao3 { get; set; }
        public string questao4 { get; set; }
        public string questao5 { get; set; }
        public string questao6 { get; set; }
        public string questao7 { get; set; }
        public string questao8 { get; set; }
        public string questao9 { get; set; }
        public string informacaocarencia { get; set; }
        /// <summary>
        /// Nullable booleans keep an unset answer as NULL, distinct from an explicit false.
        /// </summary>
        public bool? funcionariocotratado { get; set; }
        public string controlejornada { get; set; }
        public bool? pagoinsalubridade { get; set; }
        public bool? novosfuncionarios { get; set; }
        public bool? funcionariosdemitidos { get; set; }
        public bool? possuippra { get; set; }
        public bool? disponibilizaepis { get; set; }
        public bool? funcionariosutilizamepis { get; set; }
        public bool? possuibiosseuridade { get; set; }
        public bool? composteiramanejada { get; set; }
        public bool? criacaodeavessunios { get; set; }
        public bool? calcadoroupas { get; set; }
        public bool? banheiroexigido { get; set; }
        public bool? mateiraisdesinfetados { get; set; }
        public bool? arcodesinfeccao { get; set; }
        public bool? controleinsetos { get; set; }
        public bool? entulhoaoentorno { get; set; }
        public bool? coletaresiduos { get; set; }
        public string destinoresiduos { get; set; }
        public bool? fossaseptica { get; set; }
        public bool? app { get; set; }
        public bool? outorga { get; set; }
        public bool? adubacaocultura { get; set; }
        public string tecnoloiadestinacao { get; set; }
        public bool? anotacustosgranja { get; set; }
        public string anotacustos { get; set; }
        public bool? conhecimentocustoproducao { get; set; }
        public bool? conhecimentolucroliquido { get; set; }
        public bool? contacorrenteespecifica { get; set; }
        public string praticagestaofinanceira { get; set; }
        public string sonhoprodutor { get; set; }
        public string observacoesfinais { get; set; }
        /// <summary>
        /// The seven section statuses default to Pendente only for objects created in code. Rows
        /// read back replace these with whatever was stored.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_04 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_05 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_06 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_07 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
    }
}
