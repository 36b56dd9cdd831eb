/*
 * Defines one local SQLite row of diagnostic answers, stored in the table named by the attribute
 * below and exposed through IDiagnostico. sqlite-net maps each public get/set property to a column
 * of the same name, except the key, which is renamed. Most answers are nullable ints, nullable
 * bools or strings, so an unanswered question is stored as NULL rather than a default. A set of
 * bool flags and six per-section status values, all starting at Pendente, track how far filling
 * and syncing have gone. Family members are held in five fixed numbered slots.
 */
using NorviMex.Core.Models.Enums;
using SQLite;
using System;

namespace NorviMex.Core.Models
{
    /// <summary>
    /// sqlite-net uses this attribute instead of the class name for the table name, so queries
    /// written as raw SQL must use this exact name.
    /// </summary>
    [Table("educturmadiagnostico")]
    public class educturmadiagnostico : IDiagnostico
    {
        /// <summary>
        /// The four status flags are non-nullable, so a new instance starts with all of them false.
        /// sqlite-net stores them as integers 0 and 1.
        /// </summary>
        public bool isfinalizado { get; set; }
        public bool isiniciado { get; set; }
        public bool issincronizado { get; set; }
        public bool iseditando { get; set; }
        public Int32 usuarioid { get; set; }
        /// <summary>
        /// The property name differs from the column: LINQ queries use diagnosticopadraoid, but raw
        /// SQL must say "id". Inserting a row with 0 lets SQLite pick the next key, and sqlite-net
        /// writes the new value back into this property.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("id")]
        public int diagnosticopadraoid { get; set; }
        /// <summary>
        /// Nullable ints keep "not answered" (NULL) apart from an answer of 0; reading them as int
        /// without a null check throws on unanswered rows.
        /// </summary>
        public int? admescolaridadeid { get; set; }
        /// <summary>
        /// This is a separate plain int from the local key above, so it stays 0 until code sets it.
        /// </summary>
        public int educturmadiagnosticoid { get; set; }
        public int educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }
        public int? origemprodutor { get; set; }
        public int? origemmunicipioid { get; set; }
        public string origemuf { get; set; }
        public int? tempodeprodutor { get; set; }
        public int? residenciadoprodutor { get; set; }
        public int? frequenciavisitapropriedade { get; set; }
        public int? quantidadepessoasresidem { get; set; }
        public int? estruturaresidencia { get; set; }
        public string estruturadescricaooutro { get; set; }
        /// <summary>
        /// These answers are free strings rather than bools, so any comparison must match the exact
        /// stored text.
        /// </summary>
        public string possuicisterna { get; set; }
        public string possuiaguaencanada { get; set; }
        public string possuibanheiro { get; set; }
        public string possuifossasepticas { get; set; }
        /// <summary>
        /// The eight child counters are independent nullable columns; a total computed from them
        /// has to treat NULL as missing, not as zero.
        /// </summary>
        public int? filhosmais12anoshomem { get; set; }
        public int? filhosmais12anosmulher { get; set; }
        public int? filhosmenos12anoshomem { get; set; }
        public int? filhosmenos12anosmulher { get; set; }
        public int? filhosmais12anoshomemescola { get; set; }
        public int? filhosmais12anosmulherescola { get; set; }
        public int? filhosmenos12anosescolahomem { get; set; }
        public int? filhosmenos12anosescolamulher { get; set; }
        public int? rendafamiliar { get; set; }
        public string provenientedapropriedade { get; set; }
        public string sinaldetelefoniamovel { get; set; }
        public string operadora { get; set; }
        public int? meiodetransporte { get; set; }
        public string rotaacesso { get; set; }
        /// <summary>
        /// A bool? has three states (true, false, NULL), so a test such as == true counts an
        /// unanswered row the same as false.
        /// </summary>
        public bool? semrepresentante { get; set; }
        public string pessoaprepresentante1nome { get; set; }
        public string pessoaprepresentante1vinculo { get; set; }
        public string pessoaprepresentante2nome { get; set; }
        public string pessoaprepresentante2vinculo { get; set; }
        public string tempoexecutaatividaderural { get; set; }
        public string origempropriedade { get; set; }
        public string sucessaopropriedade { get; set; }
        /// <summary>
        /// String and string are the same type; this column holds text, while the next one holds a
        /// nullable int for the same subject.
        /// </summary>
        public String tamanhopropriedade { get; set; }
        public int? tamanhopropriedadeabsoluto { get; set; }
        public String possuienergia { get; set; }
        public String energiaqual { get; set; }
        /// <summary>
        /// The four energy-source bools are separate columns, so several can be true at once.
        /// </summary>
        public bool? energiagerador { get; set; }
        public bool? energiasolar { get; set; }
        public bool? energiaredeconvencional { get; set; }
        public bool? energiabiodigestor { get; set; }
        public String acessointernet { get; set; }

        public String internetqual { get; set; }


        /// <summary>
        /// Like the energy flags, each source is its own nullable column and more than one may be
        /// set.
        /// </summary>
        public bool? fonterede { get; set; }
        public bool? fontesatelite { get; set; }
        public bool? fontemovel { get; set; }
        public bool? fonteradio { get; set; }
        /// <summary>
        /// Each activity has its own text column; the mix of String and string spellings makes no
        /// difference to the type or the mapping.
        /// </summary>
        public String atividadecorte { get; set; }
        public String atividadesuinos { get; set; }
        public String atividadeovinos { get; set; }
        public string atividadebubalinos { get; set; }
        public String atividadelite { get; set; }
        public String atividadefloresta { get; set; }
        public String atividadegraos { get; set; }
        public String atividadehortifruti { get; set; }
        public String atividadepiscicultura { get; set; }
        public String atividadeapicultura { get; set; }
        public String atividadecanaacucar { get; set; }
        public String atividadeavicultura { get; set; }
        public String atividadeolericultura { get; set; }
        public String maodeobracontratada { get; set; }
        public String maodeobraquantas { get; set; }
        public String maodeobrafamiliar { get; set; }
        public String maodeobrafamiliarquantas { get; set; }
        public String funcionariocapacitacao { get; set; }
        public String qualinstituicao { get; set; }
        public String principalfontedeinformacao { get; set; }
        /// <summary>
        /// Eight independent bool? columns, so any combination of information sources can be
        /// recorded, and unanswered ones stay NULL.
        /// </summary>
        public bool? fonteinformacaovizinho { get; set; }
        public bool? fonteinformacaoradio { get; set; }
        public bool? fonteinformacaopcsr { get; set; }
        public bool? fonteinformacaointernet { get; set; }
        public bool? fonteinformacaorpj { get; set; }
        public bool? fonteinformacaoprogramastv { get; set; }
        public bool? fonteinformacaotreinamento { get; set; }
        public bool? fonteinformacaoursossenar { get; set; }
        public string tipiodeassistenciatecnica { get; set; }
        public string assistenciatecnicaqual { get; set; }
        public string integradogrupoorganizado { get; set; }
        public String creditorural { get; set; }
        public string linhadecreditoqual { get; set; }
        public string tipodefinanciamento { get; set; }
        public string creditonaoutilizado { get; set; }
        public string comercializacaodaproducao { get; set; }
        public string possuicar { get; set; }
        public string numerocar { get; set; }
        public string niveldeconhecimentocodigoflorestal { get; set; }
        public string origemaguaconsumo { get; set; }
        public string cadastroestadualusuariorecursoshidricos { get; set; }
        public string nascentesituacao { get; set; }
        public string mataciliar { get; set; }
        public string mataciliartamanho { get; set; }
        public string mataciliarsituacao { get; set; }
        public string temapp { get; set; }
        public string appqual { get; set; }
        public string gestaoresiduodomestico { get; set; }
        public string destinodeembalagensdefencivoagricola { get; set; }
        public string porqueatividade { get; set; }
        public string melhorarativiadeprodutiva { get; set; }
        public string interesseeminvestir { get; set; }
        /// <summary>
        /// Family members are kept in five fixed slots (suffixes 1 to 5), each with the same six
        /// text fields. A sixth member would need new columns, and code that walks the slots must
        /// name each suffix.
        /// </summary>
        public string parentesco1 { get; set; }
        public string sexo1 { get; set; }
        public string idade1 { get; set; }
        public string escolaridade1 { get; set; }
        public string conhecimento1 { get; set; }
        public string participaatividadeprodutiva1 { get; set; }
        public string parentesco2 { get; set; }
        public string sexo2 { get; set; }
        public string idade2 { get; set; }
        public string escolaridade2 { get; set; }
        public string conhecimento2 { get; set; }
        public string participaatividadeprodutiva2 { get; set; }
        public string parentesco3 { get; set; }
        public string sexo3 { get; set; }
        public string idade3 { get; set; }
        public string escolaridade3 { get; set; }
        public string conhecimento3 { get; set; }
        public string participaatividadeprodutiva3 { get; set; }
        public string parentesco4 { get; set; }
        public string sexo4 { get; set; }
        public string idade4 { get; set; }
        public string escolaridade4 { get; set; }
        public string conhecimento4 { get; set; }
        public string participaatividadeprodutiva4 { get; set; }
        public string parentesco5 { get; set; }
        public string sexo5 { get; set; }
        public string idade5 { get; set; }
        public string escolaridade5 { get; set; }
        public string conhecimento5 { get; set; }
        public string participaatividadeprodutiva5 { get; set; }
        /// <summary>
        /// Nullable, so a row can exist before a date is set.
        /// </summary>
        public DateTime? datadiagnostico { get; set; }
        public int? auditoriausuarioid { get; set; }
        public DateTime? auditoriadatahora { get; set; }
        public string conhecimentoinformatica { get; set; }
        public string distanciamunicipio { get; set; }
        public string tipocadastro { get; set; }
        /// <summary>
        /// The initializers mark every section Pendente on a new object. When sqlite-net loads a
        /// row, it overwrites these with the stored values, which it keeps as integers. There are
        /// six section values, and 0305 is its own section between 03 and 04.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_0305 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_04 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        public SituacaoPreenchimentoDiagnosticoEnum situacao_05 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
    }
}
