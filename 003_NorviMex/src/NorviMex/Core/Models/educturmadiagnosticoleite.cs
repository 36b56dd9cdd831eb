/*
 * Describes one row of the local SQLite table educturmadiagnosticoleite as a plain property bag
 * mapped by sqlite-net attributes. It has no methods, so the class itself enforces no required
 * field, range or order of assignment. Records point at other data only through integer id fields,
 * while the row's own key is an auto-incremented column named id. Answers are held as nullable
 * numbers, plain booleans and text. Seven status fields start at Pendente on every new instance,
 * and the class implements IDiagnostico.
 */
namespace NorviMex.Core.Models
{
    using NorviMex.Core.Models.Enums;
    using SQLite;
    using System;
    using Xamarin.Forms;

    /// <summary>
    /// The Table attribute fixes the SQLite table name, so renaming the class does not move its
    /// data. Changing this string does: rows already stored under the old name are no longer read
    /// by this type.
    /// </summary>
    [Table("educturmadiagnosticoleite")]
    public class educturmadiagnosticoleite : IDiagnostico
    {
        /// <summary>
        /// The four is-flags are non-nullable booleans, so a new record starts with all of them
        /// false and a stored row cannot express an unknown state.
        /// </summary>
        public bool isfinalizado { get; set; }

        public bool isiniciado { get; set; }

        public bool issincronizado { get; set; }

        public bool iseditando { get; set; }

        /// <summary>
        /// Plain int, so it is 0 until assigned; nothing here checks it against any other table.
        /// </summary>
        public int usuarioid { get; set; }

        /// <summary>
        /// This int is an ordinary column, separate from the auto-incremented key below. It is 0 on
        /// a new instance, and nothing in the model keeps the two values in step.
        /// </summary>
        public int educturmadiagnosticoleiteid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public int educturmapessoaid { get; set; }
        /// <summary>
        /// diagnosticoleiteid is stored in the column id and is the primary key. With
        /// AutoIncrement, sqlite-net assigns it on insert and writes the new value back to the
        /// property, so code that needs the key must read it after the insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("id")]
        public int diagnosticoleiteid { get; set; }
        /// <summary>
        /// Nullable numeric fields keep null apart from 0, so an unanswered item stays
        /// distinguishable from an answer of zero.
        /// </summary>
        public Nullable<int> educdominioidresidenciaprodutor { get; set; }
        /// <summary>
        /// Text fields accept any string, including empty and null, because the model applies no
        /// format or length check.
        /// </summary>
        public string c2_1_2_1 { get; set; }
        public string c2_1_2_2 { get; set; }
        public string c2_1_2_3 { get; set; }
        public string c2_1_2_4 { get; set; }
        public Nullable<int> c2_1_1 { get; set; }
        public Nullable<int> c2_2_1 { get; set; }
        public Nullable<decimal> c2_3_1 { get; set; }
        public Nullable<decimal> c2_3_2 { get; set; }
        public Nullable<decimal> c2_3_3 { get; set; }
        /// <summary>
        /// Unlike the nullable answers, these bool fields cannot be null: a record never filled in
        /// reads false, the same as an explicit no.
        /// </summary>
        public bool c2_4_1 { get; set; }
        public bool c2_4_2 { get; set; }
        public bool c2_4_3 { get; set; }
        public bool c2_4_4 { get; set; }
        public string tempoatividaderural { get; set; }
        public string origempropriedade { get; set; }
        public string qualsucessao { get; set; }
        public Nullable<decimal> c2_5_1 { get; set; }
        public Nullable<decimal> c2_5_2 { get; set; }
        public Nullable<decimal> c2_5_3 { get; set; }
        public Nullable<decimal> c2_5_4 { get; set; }
        public Nullable<decimal> c2_5_5 { get; set; }
        public Nullable<int> c2_6_1 { get; set; }
        public Nullable<int> tamanhopropriedade { get; set; }
        public Nullable<decimal> c3_1_1 { get; set; }
        public string producaomediaultimoanoaguas { get; set; }
        /// <summary>
        /// short holds values from -32768 to 32767; the nullable wrapper adds null as an unanswered
        /// state.
        /// </summary>
        public Nullable<short> c3_1_2 { get; set; }
        public Nullable<decimal> c3_1_3 { get; set; }
        public string producaomediaultimoanoseca { get; set; }
        public Nullable<short> c3_1_4 { get; set; }
        public Nullable<decimal> c3_2_1 { get; set; }
        public string areadestinadaatividadeleiteira { get; set; }
        public string comercializalaticinio { get; set; }
        public string c3_3_1 { get; set; }
        public Nullable<decimal> c3_4_1 { get; set; }
        public string distancianciapropriedadelaticinio { get; set; }
        public Nullable<int> c3_5_1 { get; set; }
        public string atividadesprincipais { get; set; }
        public string atividadessecundarias { get; set; }
        public string atividadesterciarias { get; set; }
        public string atividadesubsistencia { get; set; }
        public Nullable<int> c3_6_1 { get; set; }
        public Nullable<int> qtdemaodeobracontratada { get; set; }
        public Nullable<int> qtdemaodeobrafamiliar { get; set; }
        public Nullable<int> c4_1_1 { get; set; }
        public Nullable<int> c4_2_1 { get; set; }
        public Nullable<int> c4_3_1 { get; set; }
        public Nullable<int> c4_4_1 { get; set; }
        public Nullable<int> c5_1 { get; set; }
        public Nullable<int> c5_2 { get; set; }
        public Nullable<int> c5_3 { get; set; }
        public Nullable<int> c5_4 { get; set; }
        public Nullable<int> c5_5 { get; set; }
        public Nullable<int> c5_6 { get; set; }
        public Nullable<int> c5_7 { get; set; }
        public Nullable<int> c5_8 { get; set; }
        public Nullable<int> c5_9 { get; set; }
        public Nullable<int> c6_1_1_1 { get; set; }
        public Nullable<int> c6_1_2_1 { get; set; }
        public Nullable<int> c6_1_3_1 { get; set; }
        /// <summary>
        /// The c6_1_4 fields come in pairs of a bool followed by a Nullable&lt;short&gt; with a
        /// matching prefix. The model does not require the short to be null when the bool is false,
        /// so both values are stored exactly as set.
        /// </summary>
        public bool c6_1_4_1_1 { get; set; }
        public Nullable<short> c6_1_4_1_2 { get; set; }
        public bool c6_1_4_2_1 { get; set; }
        public Nullable<short> c6_1_4_2_2 { get; set; }
        public bool c6_1_4_3_1 { get; set; }
        public Nullable<short> c6_1_4_3_2 { get; set; }
        public bool c6_1_4_4_1 { get; set; }
        public Nullable<short> c6_1_4_4_2 { get; set; }
        public Nullable<int> c6_1_5_1 { get; set; }
        public bool c6_2_1_1 { get; set; }
        public bool c6_2_1_2 { get; set; }
        public bool c6_2_1_3 { get; set; }
        public bool c6_2_1_4 { get; set; }
        public bool c6_2_1_5 { get; set; }
        public bool c6_2_2_1 { get; set; }
        public Nullable<short> c6_2_2_2 { get; set; }
        public string vermifugobezerroperiodo { get; set; }
        public bool c6_2_2_3 { get; set; }
        public Nullable<short> c6_2_2_4 { get; set; }
        public string vermifugovacaperiodo { get; set; }
        /// <summary>
        /// These sixteen decimals come in _1 and _2 pairs under each c6_3_n prefix, with n from 1
        /// to 8; nothing here relates the two members of a pair.
        /// </summary>
        public Nullable<decimal> c6_3_1_1 { get; set; }
        public Nullable<decimal> c6_3_1_2 { get; set; }
        public Nullable<decimal> c6_3_2_1 { get; set; }
        public Nullable<decimal> c6_3_2_2 { get; set; }
        public Nullable<decimal> c6_3_3_1 { get; set; }
        public Nullable<decimal> c6_3_3_2 { get; set; }
        public Nullable<decimal> c6_3_4_1 { get; set; }
        public Nullable<decimal> c6_3_4_2 { get; set; }
        public Nullable<decimal> c6_3_5_1 { get; set; }
        public Nullable<decimal> c6_3_5_2 { get; set; }
        public Nullable<decimal> c6_3_6_1 { get; set; }
        public Nullable<decimal> c6_3_6_2 { get; set; }
        public Nullable<decimal> c6_3_7_1 { get; set; }
        public Nullable<decimal> c6_3_7_2 { get; set; }
        public Nullable<decimal> c6_3_8_1 { get; set; }
        public Nullable<decimal> c6_3_8_2 { get; set; }
        public Nullable<int> c6_4_1_1 { get; set; }
        public bool c6_4_2_1 { get; set; }
        public bool c6_4_2_2 { get; set; }
        public bool c6_4_2_3 { get; set; }
        public bool c6_4_2_4 { get; set; }
        public bool c6_4_3_1 { get; set; }
        public bool c6_4_3_2 { get; set; }
        public bool c6_4_3_3 { get; set; }
        public bool c6_4_4_1 { get; set; }
        public bool c6_4_4_2 { get; set; }
        public bool c6_4_5_1 { get; set; }
        public bool c6_4_5_2 { get; set; }
        public Nullable<int> c6_4_6_1 { get; set; }
        public Nullable<short> c6_4_7_1 { get; set; }
        public string idedamedianovilhasprimeiroparto { get; set; }
        public Nullable<int> c6_4_8_1 { get; set; }
        public Nullable<int> c6_4_8_2 { get; set; }
        public bool c6_5_1 { get; set; }
        public bool c6_5_2 { get; set; }
        public bool c6_5_3 { get; set; }
        public bool c6_5_4 { get; set; }
        public bool c6_5_5 { get; set; }
        public bool c6_5_6 { get; set; }

        public Nullable<decimal> c7_1_1 { get; set; }
        public Nullable<decimal> c7_1_2 { get; set; }
        public Nullable<decimal> c7_1_3 { get; set; }
        public Nullable<decimal> c7_1_4 { get; set; }
        public Nullable<decimal> c7_1_5 { get; set; }
        public Nullable<int> c7_2_1 { get; set; }
        public bool c8_1_1 { get; set; }
        public bool c8_1_2 { get; set; }
        public bool c8_1_3 { get; set; }
        public bool c8_1_4 { get; set; }
        public bool c8_1_5 { get; set; }
        public Nullable<int> c8_2_1 { get; set; }
        public Nullable<int> c8_3_1 { get; set; }
        public Nullable<int> c8_4_1 { get; set; }
        public Nullable<int> c8_5_1 { get; set; }
        public Nullable<int> c9_1_1 { get; set; }
        public Nullable<int> c9_2_1 { get; set; }
        public Nullable<int> c9_3_1 { get; set; }
        public Nullable<int> c10_1_1 { get; set; }
        public Nullable<int> c10_1_1_1 { get; set; }
        public string c10_1_1_2 { get; set; }
        public Nullable<int> c10_1_2_1 { get; set; }
        public Nullable<int> c10_1_3_1 { get; set; }
        public Nullable<int> c10_2_1 { get; set; }
        public string c11_1 { get; set; }
        public string qtdevezesvainapropriedaderuralaomes { get; set; }
        public string descricaosonhoprodutor { get; set; }
        /// <summary>
        /// isantigo is another non-nullable flag, false on every new instance.
        /// </summary>
        public bool isantigo { get; set; }
        public string producaomediaultimomes { get; set; }
        public string numerovacaslactacaoultimomes { get; set; }
        public string numerovacassecasultimomes { get; set; }
        public string consumomedioleitefamiliaultimomes { get; set; }
        public string quantidadebezerroaleitamento { get; set; }
        public string tipoalimentacaobezerro { get; set; }


        /// <summary>
        /// Each of the seven situacao fields starts at Pendente through a property initializer, so
        /// a newly constructed record reports every one as Pendente. A row loaded from the table
        /// has its stored value set after construction, which replaces the default.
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
