/*
 * Stores one diagnostico per row in the SQLite table educturmadiagnosticopiscicultura and
 * implements IDiagnostico. Answers sit in flat columns, some named by section and item numbers
 * such as c2_1 or c3_4_1_2 and others by long descriptive names, next to the isiniciado,
 * isfinalizado, issincronizado and iseditando flags. Items of type
 * educturmadiagnosticopisciculturaprecomediavendaitem live in their own table and are only
 * attached in memory through an ignored list. Seven situacao values each start at Pendente.
 */
using NorviMex.Core.Models.Enums;
using SQLite;
using System;
using System.Collections.Generic;
namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticopiscicultura")]
    public class educturmadiagnosticopiscicultura : IDiagnostico
    {
        /// <summary>
        /// The local key is stored in column id and assigned by SQLite on insert.
        /// educturmadiagnosticopisciculturaid is a separate non-nullable int that reads 0 until it
        /// is set.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticopisciculturaid { get; set; }
        /// <summary>
        /// The four state booleans default to false, so a new object is not started, finished,
        /// synced or being edited until code sets them.
        /// </summary>
        public bool isfinalizado { get; set; }
        public bool isiniciado { get; set; }
        public bool issincronizado { get; set; }
        public bool iseditando { get; set; }
        public int usuarioid { get; set; }
        public int educturmadiagnosticopisciculturaid { get; set; }
        /// <summary>
        /// The two dominioid fields and educturmapessoapropriedadeid are nullable, while
        /// educturmapessoaid is a plain int that reads 0 when unset.
        /// </summary>
        public int? dominioidcanalcomercializacao { get; set; }
        public int? dominioidfonteagua { get; set; }
        public int educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }
        public string c2_1 { get; set; }
        public int? c2_2 { get; set; }
        /// <summary>
        /// c2_3_1 to c2_3_8 are eight non-nullable booleans, so an unset item and a false value
        /// both store false. c2_3_8_1 is a separate string column.
        /// </summary>
        public bool c2_3_1 { get; set; }
        public bool c2_3_2 { get; set; }
        public bool c2_3_3 { get; set; }
        public bool c2_3_4 { get; set; }
        public bool c2_3_5 { get; set; }
        public bool c2_3_6 { get; set; }
        public bool c2_3_7 { get; set; }
        public bool c2_3_8 { get; set; }
        public string c2_3_8_1 { get; set; }
        public string c2_4 { get; set; }
        public string c2_4_1 { get; set; }
        public string c2_5 { get; set; }
        public string c2_6 { get; set; }
        public int? c2_7 { get; set; }
        public int? c2_8 { get; set; }
        public int? c2_9_1 { get; set; }
        public int? c2_9_2 { get; set; }
        public int? c2_9_3 { get; set; }
        public int? c2_10 { get; set; }
        public string c2_11_1 { get; set; }
        public string c2_11_2 { get; set; }
        public string c2_11_3 { get; set; }
        public string c2_11_4 { get; set; }
        public string c2_11_5 { get; set; }
        public string c2_11_6 { get; set; }
        public string c2_11_7 { get; set; }
        public string c2_11_8 { get; set; }
        public string c2_12_1 { get; set; }
        public string c2_12_2 { get; set; }
        public string c2_12_3 { get; set; }
        public string c2_12_4 { get; set; }
        public string c3_1 { get; set; }
        /// <summary>
        /// The numeric items mix nullable decimals and ints, so each can hold null as a value
        /// distinct from zero.
        /// </summary>
        public decimal? c3_2_1 { get; set; }
        public int? c3_2_2 { get; set; }
        public decimal? c3_3 { get; set; }
        /// <summary>
        /// Each insumo and especie item is a trio of a string, a nullable int and a decimal total,
        /// for example c3_4_2_1, c3_4_2_2 and insumos2total.
        /// </summary>
        public string c3_4_1_1 { get; set; }
        public int? c3_4_1_2 { get; set; }
        /// <summary>
        /// insumos1total is the only non-nullable total here, since insumos2total to insumos4total,
        /// the especie totals and racaovalortotal can all be null. An unset insumos1total therefore
        /// reads as 0.
        /// </summary>
        public decimal insumos1total { get; set; }
        public string c3_4_2_1 { get; set; }
        public int? c3_4_2_2 { get; set; }
        public decimal? insumos2total { get; set; }
        public string c3_4_3_1 { get; set; }
        public int? c3_4_3_2 { get; set; }
        public decimal? insumos3total { get; set; }
        public string c3_4_4_1 { get; set; }
        public int? c3_4_4_2 { get; set; }
        public decimal? insumos4total { get; set; }
        public string c3_5_1_1 { get; set; }
        public int? c3_5_1_2 { get; set; }
        public decimal? especie1total { get; set; }
        public string c3_5_2_1 { get; set; }
        public int? c3_5_2_2 { get; set; }
        public decimal? especie2total { get; set; }
        public string c3_5_3_1 { get; set; }
        public int? c3_5_3_2 { get; set; }
        public decimal? especie3total { get; set; }
        public string c3_5_4_1 { get; set; }
        public int? c3_5_4_2 { get; set; }
        public decimal? especie4total { get; set; }
        public string c3_6_1 { get; set; }
        public int? c3_6_2 { get; set; }
        public decimal? racaovalortotal { get; set; }
        public int? c3_6_3 { get; set; }
        public int? c3_6_4 { get; set; }
        public int? c3_7 { get; set; }
        /// <summary>
        /// This is a nullable int, so it cannot hold fractional values.
        /// </summary>
        public int? porcentagemmesdetempodisponibilizado { get; set; }
        public decimal? c3_8 { get; set; }
        public string c3_9 { get; set; }
        public string c3_10 { get; set; }
        public string c3_11 { get; set; }
        public string c3_12 { get; set; }
        public string c3_13 { get; set; }
        public string c3_14_1 { get; set; }
        public string c3_14_2 { get; set; }
        public decimal? c3_15 { get; set; }
        public int? c3_16 { get; set; }
        public string c3_17 { get; set; }
        public int? c4_1 { get; set; }
        public int? c4_2 { get; set; }
        public int? c4_3 { get; set; }
        public int? c4_4 { get; set; }
        /// <summary>
        /// These are nullable booleans, so each can be true, false or null, unlike the c2_3
        /// booleans.
        /// </summary>
        public bool? istempeixeesgotado { get; set; }
        public bool? istevecomercializacaonomesanterior { get; set; }
        public int? c5_1 { get; set; }
        public string c5_2 { get; set; }
        public string c5_3 { get; set; }
        public decimal? c5_4 { get; set; }
        public decimal? c5_5 { get; set; }
        public int? c6_1 { get; set; }
        public int? c6_2 { get; set; }
        public int? c6_3 { get; set; }
        public string c_7 { get; set; }
        /// <summary>
        /// Both audit fields are nullable, so a row can be stored without them.
        /// </summary>
        public int? auditoriausuarioid { get; set; }
        public DateTime? auditoriadatahora { get; set; }
        /// <summary>
        /// From here on the values are plain strings, including numeric-looking ones such as
        /// areadapiscicultura and qtddetanquesativos, so this model does no numeric check or
        /// conversion on them.
        /// </summary>
        public string kgpeixeabatidoultimoano { get; set; }
        public string comercializacaodaproducao { get; set; }
        public string comercializatodaaproducao { get; set; }
        public string distanciadapropriedadeaofrigorifico { get; set; }
        public string areadapiscicultura { get; set; }
        public string qtddetanquesinativos { get; set; }
        public string qtddetanquesativos { get; set; }
        public string consumomediopisciculturanoultimoano { get; set; }
        public string racaodagostodebarronopeixe { get; set; }
        public string muitaracaoprovocamortenospeixes { get; set; }
        public string qualidadedaaguadotanquenaocausaprejuizo { get; set; }
        public string peixenaopodecomernofrio { get; set; }
        public string aguabaixaqualidadereduzconsumoderacao { get; set; }
        public string chancepeixemorrerdemadrugadaemaior { get; set; }
        public string salboiadeirofazbemapiscicultura { get; set; }
        public string calvirgemjogadonotanquetodasvezesquesecar { get; set; }
        public string peixenativoreproduzdentrodotanque { get; set; }
        public string informacaocarenteaoprodutordepeixe { get; set; }
        public string adotaracaotamanhodiferenteprospeixes { get; set; }
        public string frequenciadousoderacao { get; set; }
        public string racaofornecidaqtdcorretaduranteengordaloteinteiro { get; set; }
        public string ultilizagraosoutroalimento { get; set; }
        public string utilizaprobiotico { get; set; }
        public string tipodealimentacao { get; set; }
        public string antibiotico { get; set; }
        public string antiparasitario { get; set; }
        public string sulfatocobre { get; set; }
        public string sal { get; set; }
        public string outros { get; set; }
        public string teveperdadedoencanoultimoano { get; set; }
        public string fazclassificacaodepeixesportamanho { get; set; }
        public string temcontroledepredadorespassarosepeixesinvasores { get; set; }
        public string fazjejumantesdomanejo { get; set; }
        public string aumentarenovacaodeaguapredespesca { get; set; }
        public string contapeixesnadespesca { get; set; }
        public string contapeixesnatransferencia { get; set; }
        public string ultilizasalaposmanejos { get; set; }
        public string alevinossaodoestado { get; set; }
        public string criterioparacompradealevinos { get; set; }
        public string periodomediolotesdavenda { get; set; }
        public string alevinosdetilapiareproduzemnotanque { get; set; }
        public string temtelaantipassaro { get; set; }
        public string temmatooualgasnostanques { get; set; }
        public string existeroubodepeixenapropriedade { get; set; }
        public string criteriopararenovaraguadotanque { get; set; }
        public string comoefeitaacomercializacaodoanimal { get; set; }
        public string sonhodopdrodutor { get; set; }
        public string observacaofinal { get; set; }
        public string informacaoprodutorpeixe { get; set; }
        public string realizacompraracao { get; set; }
        /// <summary>
        /// sqlite-net ignores this list, so it is neither saved with the row nor filled when the
        /// row is read. Its items have to be saved to and loaded from their own table separately.
        /// </summary>
        [Ignore]
        public virtual List<educturmadiagnosticopisciculturaprecomediavendaitem> educturmadiagnosticopisciculturaprecomediavendaitem { get; set; }
        /// <summary>
        /// Seven section states, each initialized to Pendente, so a new diagnostico starts with
        /// every section pending; EventoPessoa has only three and no initializer.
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
