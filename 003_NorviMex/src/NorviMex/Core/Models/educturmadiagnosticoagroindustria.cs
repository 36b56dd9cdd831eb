/*
 * Defines the SQLite row for one agro-industry diagnostic interview, which sqlite-net maps to the
 * table named in its Table attribute. Every public property with a getter and setter becomes a
 * column, so renaming, retyping or removing one changes the stored schema and what is read back.
 * Flag fields track the record's progress. The answer fields are grouped by form section as
 * strings and nullable integers. Seven situacao fields hold the fill status of each step and start
 * as Pendente. The class holds no logic and is only the shape that is saved and loaded.
 */
using NorviMex.Core.Models.Enums;
using Flurl.Http;
using SQLite;
using System;
using NorviMex.Core.Services;

namespace NorviMex.Core.Models
{
    /// <summary>
    /// sqlite-net uses this table name, not the class name, when it creates and queries the table.
    /// Changing it points the model at a different table, and rows already saved stay in the old
    /// one.
    /// </summary>
    [Table("educturmadiagnosticoagroindustria")]
    public class educturmadiagnosticoagroindustria : IDiagnostico
    {

        /// <summary>
        /// SQLite assigns this key on insert, and sqlite-net writes the new rowid back into the
        /// property. It is stored under the column id, so raw SQL must use that name and not the
        /// property name.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticoagroindustriaid { get; set; }


        #region Propriedades que já existiam

        /// <summary>
        /// These four flags are plain bool columns that start false on a new instance. Nothing in
        /// this class keeps them consistent, so a row marked finalizado without iniciado can still
        /// be stored.
        /// </summary>
        public bool isfinalizado { get; set; }
        public bool isiniciado { get; set; }
        public bool issincronizado { get; set; }
        public bool iseditando { get; set; }
        public int usuarioid { get; set; }
        /// <summary>
        /// This is a separate ordinary integer column, not the autoincrement key above. It defaults
        /// to 0 and SQLite never sets it, so the two identifiers can differ for the same row.
        /// </summary>
        public int educturmadiagnosticoagroindustriaid { get; set; }
        public int educturmapessoaid { get; set; }
        /// <summary>
        /// This is nullable, unlike educturmapessoaid, so a diagnostic can be stored with no
        /// property link. A missing link reads back as null rather than 0.
        /// </summary>
        public int? educturmapessoapropriedadeid { get; set; }
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }


        //Seção 1        

        public string perfilproprietario { get; set; }
        /// <summary>
        /// Like the rest of Section 1, this answer is free text. Choices and numbers from the form
        /// arrive as strings, and any parsing or validation happens outside this class.
        /// </summary>
        public string outroestado { get; set; }
        public string escolaridade { get; set; }
        public string estadocivil { get; set; }
        public string conjugetrabalhoagroindustria { get; set; }
        public string nomefilho { get; set; }
        public DateTime? datanacimento { get; set; }
        public string sexo { get; set; }
        public string filhoescolaridade { get; set; }
        public string estudando { get; set; }
        public string meiodetransporte { get; set; }
        public string outrosmeiodetransporte { get; set; }
        public string rendafamiliar { get; set; }

        //Seção 2

        public string sucessaoagroindustria { get; set; }
        public string nomeagro { get; set; }
        public string municipioagro { get; set; }
        public string ufagro { get; set; }
        public string atividadeagro { get; set; }
        public string produtosagro { get; set; }
        public string razaosocialagro { get; set; }
        public string registroorgaoagro { get; set; }
        public string inscricaoestadual { get; set; }
        public string cnpjagro { get; set; }
        public string alvarasanitario { get; set; }
        public string alvarafuncionamento { get; set; }
        public string areaocupadaindustria { get; set; }
        public string areaconstruida { get; set; }
        public string estruturafisica { get; set; }
        public string agrolocalizacao { get; set; }
        public string qualadistanciadasede { get; set; }
        public string roteirodeacesso { get; set; }
        public string agroindustriaafetada { get; set; }
        public string mesesafetados { get; set; }
        public string utilizaalgumatecnologia { get; set; }
        public string quaistecnologia { get; set; }
        public string quemfazadministracao { get; set; }


        //Seção 3

        public string porcentagemagroindustria { get; set; }
        /// <summary>
        /// The percentages in this section are strings, unlike the int? percentages among the newer
        /// fields. A value such as 40 is stored as the text 40, and no total is checked.
        /// </summary>
        public string porcentagematividadesrurais { get; set; }
        public string porcentagematividadesnaorurais { get; set; }
        public string rotinacontroles { get; set; }
        public string porqueproduz { get; set; }
        public string pretencaoproximosanosproducao { get; set; }
        public string qualificacoesprecoproduto { get; set; }


        //Seção 4

        public string creditorural { get; set; }
        public string creditoutilizadoqual { get; set; }
        public string valordasparcelas { get; set; }
        public string senaoutilizoucredito { get; set; }
        public string outrosmotivos { get; set; }



        //Seção 5

        public string quantidadeproducaototal { get; set; }
        public string rendimentounidades { get; set; }
        public string clientescomercializa { get; set; }
        public string distanciaagrocomprador { get; set; }



        //seção 6

        public string principalfonteinformacao { get; set; }
        public string fontedeinformacaooutros { get; set; }
        public string agroassistencia { get; set; }
        public string qualinformacaorecebe { get; set; }
        public string informacaocarencia { get; set; }
        /// <summary>
        /// These five market-share percentages are text, and nothing here requires them to add up
        /// to 100.
        /// </summary>
        public string porcentagemprogramasdogoverno { get; set; }
        public string porcentagemamercados { get; set; }
        public string porcentagemprodutosfeiras { get; set; }
        public string porcentagemconsumidor { get; set; }
        public string porcentagemmunicipio { get; set; }
        public string determinadoprecoproduto { get; set; }
        public string informacoesgeraiaagro { get; set; }
        public string observacoesentrevistador { get; set; }

        #endregion

        #region Novas Propriedades

        /// <summary>
        /// The newer fields mix nullable ints with strings. A nullable int stays null when a
        /// question is unanswered, which keeps an unanswered question apart from an answered 0.
        /// </summary>
        public int? proprietariodesde { get; set; }
        public string tiporesidencia { get; set; }
        public string tiporesidenciaoutro { get; set; }
        public string residetempo { get; set; }
        public string nomefantasiaagro { get; set; }
        public string comercializacaoproducao { get; set; }
        public string acessoagro { get; set; }
        public string possuienerga { get; set; }
        public string simenergia { get; set; }
        public string estruturatel { get; set; }
        public string funcionariotreinamento { get; set; }
        public string proprietariotreinamento { get; set; }
        public string embalagemintegridade { get; set; }
        public string localapropriado { get; set; }
        public string veiculolegislacao { get; set; }
        public string areaconstruidaagro { get; set; }
        public string areaagro { get; set; }
        public string temmanualdeboaspraticas { get; set; }
        public string capacitacaoboaspraticas { get; set; }
        public string procedimentosoperacionaispadrao { get; set; }
        public string realizamanutencaoareas { get; set; }
        public string agrotemaguatratada { get; set; }
        public string realizahigienizacao { get; set; }
        public string analiseaguamicrobio { get; set; }
        public string analiseaguafisio { get; set; }
        public string analiseaguaclorolivre { get; set; }
        public string frequenciamonitoramento { get; set; }
        public string utilizaepitouca { get; set; }
        public string utilizaepiluva { get; set; }
        public string utilizaepibota { get; set; }
        public string utilizaepiavental { get; set; }
        public string utilizaepiuniforme { get; set; }
        public string controlevetoresepragas { get; set; }
        public string localpropriorecebermateriaprima { get; set; }
        public string localproprioarmazenamento { get; set; }
        /// <summary>
        /// These five shares are nullable ints stored exactly as given. A split such as 60, 30, 10,
        /// 0, 0 is accepted, but so is one totalling 150, because no 0 to 100 range or total is
        /// enforced here.
        /// </summary>
        public int? porcentagemclt { get; set; }
        public int? porcentagemcontrato { get; set; }
        public int? porcentagemrecibo { get; set; }
        public int? porcentagemnenhumcontrole { get; set; }
        public int? porcentagemnaotemmaodeobra { get; set; }
        public int? quantidadeproducaomensal { get; set; }
        public int? faltamaodeobra { get; set; }
        public int? faltacreditorural { get; set; }
        public int? faltainformacatecnica { get; set; }
        public int? faltainformacaomercado { get; set; }
        public int? legislacao { get; set; }
        public int? faltaconhecimentogerencial { get; set; }
        /// <summary>
        /// This pair of percentages is also stored as two independent columns and is not checked to
        /// sum to 100.
        /// </summary>
        public int? porcentagemdapropriedade { get; set; }
        public int? porcentagemdeoutrolocal { get; set; }

        /// <summary>
        /// Each of the seven step statuses starts as Pendente on a new instance. When a row is
        /// loaded, the saved value replaces this initializer. sqlite-net stores enums as their
        /// integer value by default, so renumbering SituacaoPreenchimentoDiagnosticoEnum would
        /// change the meaning of rows already saved.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_04 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_05 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_06 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_07 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        #endregion
    }
}
