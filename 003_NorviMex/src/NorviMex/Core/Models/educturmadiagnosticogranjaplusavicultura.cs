/*
 * Holds one poultry farm diagnosis for a person and property, persisted by sqlite-net as a single
 * SQLite row. Besides the IDiagnostico workflow flags and the creating user, it stores production
 * figures, eight numbered questions, and answers on labour, biosecurity, environment and cost
 * management. It also keeps seven section fill-in statuses. Nothing here computes or validates:
 * callers set the fields, and the ORM reads and writes them by property name.
 */
using SQLite;
using System;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticogranjaplusavicultura")]

    public class educturmadiagnosticogranjaplusavicultura : IDiagnostico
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
        /// The local key lives in the column "id" while the property keeps its longer name. It is 0
        /// on a new object, and sqlite-net assigns the generated value on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticogranjaplusaviculuraid { get; set; }
        /// <summary>
        /// A plain integer column, separate from the auto-increment key above, so it keeps whatever
        /// value the caller sets and defaults to 0.
        /// </summary>
        public int educturmadiagnosticogranjaplusaviculturaid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public int educturmapessoaid { get; set; }
        /// <summary>
        /// The audit time and user are nullable and stay NULL in the row until a caller assigns
        /// them.
        /// </summary>
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }
        /// <summary>
        /// Production amounts and average weights are kept as text, so this class neither parses
        /// nor range-checks them.
        /// </summary>
        public string modeloproducao { get; set; }
        public string ovosconsumo { get; set; }
        public string ovosferteis { get; set; }
        public string cabecasfrangogriller { get; set; }
        public string pesomediorangogriller { get; set; }
        public string cabecasfrangopesado { get; set; }
        public string pesomediofranopesado { get; set; }
        public string quantidadefrangogriller { get; set; }
        public string quantidadefrangopesado { get; set; }
        public string areadestinadasuiono { get; set; }
        public string distanciapropriedade { get; set; }
        public string consumomedioaves { get; set; }
        /// <summary>
        /// The eight questao fields are opaque text answers, and this class gives no meaning to
        /// their numbering.
        /// </summary>
        public string questao1 { get; set; }
        public string questao2 { get; set; }
        public string questao3 { get; set; }
        public string questao4 { get; set; }
        public string questao5 { get; set; }
        public string questao6 { get; set; }
        public string questao7 { get; set; }
        public string questao8 { get; set; }
        public string informacaocarencia { get; set; }
        /// <summary>
        /// Yes/no answers are nullable booleans, giving three stored states: true, false and NULL
        /// for one left unset.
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
        /// Each of the seven section statuses starts at Pendente on a newly constructed object.
        /// When sqlite-net loads a row, it builds the object first and then overwrites these with
        /// the stored values.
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
