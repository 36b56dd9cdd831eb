/*
 * Defines the SQLite row for one beekeeping diagnostic, mapped by sqlite-net column by column from
 * its public properties. A local autoincrement key and four lifecycle flags identify and track the
 * record. The answers are grouped by form section, and most use nullable types so unanswered
 * questions stay null. Three list properties are marked Ignore, so they live only in memory and
 * never reach this table. Five situacao fields record per-step status and start as Pendente.
 */
using NorviMex.Core.Models.Enums;
using Flurl.Http;
using SQLite;
using System;
using System.Collections.Generic;
using NorviMex.Core.Services;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticoapicultura")]
    public class educturmadiagnosticoapicultura : IDiagnostico
    {

        /// <summary>
        /// SQLite assigns this key on insert and sqlite-net copies the new rowid back. It lives in
        /// the column id, not under the property name.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticoapiculturaid { get; set; }

        #region Seção 0

        // info00f                ,
        public bool isfinalizado { get; set; }
        /// <summary>
        /// These are plain bool columns, all false on a new instance. The class does not tie them
        /// together.
        /// </summary>
        public bool isiniciado { get; set; }
        public bool issincronizado { get; set; }
        public bool iseditando { get; set; }
        public int usuarioid { get; set; }
        #endregion

        #region Propriedades TRANSIENT

        /// <summary>
        /// Ignore stops sqlite-net from creating a column for this list, so its items are neither
        /// saved nor loaded with the row. After a query the list is null until code fills it, and
        /// its entries need their own table writes.
        /// </summary>
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> educturmadiagnosticobovinoculturacortebenfeitoriamaquina { get; set; }
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortecategoria> educturmadiagnosticobovinoculturacortecategoria { get; set; }
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortepastagem> educturmadiagnosticobovinoculturacortepastagem { get; set; }
        /// <summary>
        /// Although they sit in the transient region, these five status fields have no Ignore
        /// attribute, so each one is a stored column. New instances start at Pendente, and a loaded
        /// row takes its saved value.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_04 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_05 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        #endregion


        /// <summary>
        /// This ordinary int column is distinct from the autoincrement key. It defaults to 0 and is
        /// never assigned by SQLite.
        /// </summary>
        public int educturmadiagnosticoapiculturaid { get; set; }
        public int educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }

        #region Seção 1



        //		info01                ,
        public bool? fezocar { get; set; }
        public string tipocadastrocar { get; set; }
        public string japossuiapiario { get; set; }
        public string qtdeapiarios { get; set; }
        public string qtdecolmeias { get; set; }
        public string qtdecolmeiasporapiario { get; set; }
        public string qtdecolmeiasultimoano { get; set; }
        public string apiariomigratorio { get; set; }
        public string quallocalfloradadominante { get; set; }
        public string possuiarea { get; set; }
        public decimal? searrendapagaqualvaloraoproprietario { get; set; }
        /// <summary>
        /// Area is a whole number, so a fractional area must be rounded before assignment.
        /// </summary>
        public int? tamanhodaarea { get; set; }
        public string vegetacaopredominante { get; set; }
        public string proximodeestradascasasouanimais { get; set; }
        public int? qtdepessoasenvolvidasnaatividade { get; set; }


        //		info02                ,
        public bool? jarealizoualgumacolheita { get; set; }
        public int? quantosquilosdemelcolhido { get; set; }
        public int? quantassafras { get; set; }
        public string periodocolheita { get; set; }
        public string floradapredominante { get; set; }
        public string onderealizaextracaodomel { get; set; }

        //		info03                ,
        public bool? produzmel { get; set; }
        public bool? produzpolen { get; set; }
        public bool? produzpropolis { get; set; }
        public bool? produzgeleiareal { get; set; }
        public bool? produzrainhas { get; set; }
        public bool? produzenxames { get; set; }
        public bool? fazcomercializacaoproducao { get; set; }
        public string quaisprodutoscomercializados { get; set; }
        public string ondecomercializado { get; set; }
        public bool? comercializadoembalde { get; set; }


        //		info04                ,
        public int? qtdekgporbalde { get; set; }
        public bool? comercializadopotes { get; set; }
        public bool? comercializadobisnagas { get; set; }
        public string qualoutraformacomercializacao { get; set; }
        public string localcomercializacao { get; set; }
        public string outrolocalcomercializacao { get; set; }
        public string produtorpassouporinspecao { get; set; }
        public int? qtdemediacomercializadoultimoano { get; set; }
        public int? qtdemelproduzidaporcaixaultimoano { get; set; }

        //		info05                ,
        public int? qtdeenxamesperdidosultimoano { get; set; }
        /// <summary>
        /// This is its own nullable column and is not derived here from the lost-swarm count above,
        /// so the two values can disagree.
        /// </summary>
        public int? percentagemenxamesperdidoultimoano { get; set; }
        public decimal? gastomensalcomatividade { get; set; }

        //		info06                ,
        public string localapiario { get; set; }
        /// <summary>
        /// The distance can be held both as a number here and as text in distancialavourasstr. Both
        /// are stored, and nothing keeps them in step.
        /// </summary>
        public int? distancialavouras { get; set; }
        public bool? realizoualimentacaodosapiarios { get; set; }
        public string qualfrequenciadaalimentacao { get; set; }
        public string qualprincipalatividadedapropriedade { get; set; }
        public string distancialavourasstr { get; set; }
        #endregion

        #region Seção 2


        //		stra05at              ,
        public string coordenadasn { get; set; }
        public string coordenadass { get; set; }

        //		info07                ,
        public string sonhodoprodutor { get; set; }


        #endregion

        #region Seção 3

        public string observacoesfinais { get; set; }
        #endregion



        #region Novas Propriedades referente a Fase 2


        /// <summary>
        /// All the Fase 2 fields are strings, so they accept any text, including empty, with no
        /// mapping to the typed fields above.
        /// </summary>
        public string incricaosanitaria { get; set; }
        public string qualsanitaria { get; set; }

        public string areaapiarios { get; set; }

        public string colheitademel { get; set; }
        public string quilosdemel { get; set; }


        public string comercializacaoproducao { get; set; }

        public string mesesdecolheita { get; set; }

        public string produtosapicolas { get; set; }
        public string produtoscomercializacao { get; set; }



        public string qualpublico { get; set; }


        public string produtoporinspecao { get; set; }
        public string qualtipo { get; set; }

        public string alimentacaodascolonias { get; set; }
        public string trocadepelo { get; set; }
        public string trocaderainha { get; set; }
        public string colmeiasidentificadas { get; set; }
        public string qualquantidadeenxames { get; set; }
        public string apiculturafonterenda { get; set; }


        public string produtosmel { get; set; }
        public string produtospolen { get; set; }
        public string produtospropolis { get; set; }
        public string produtosgeleia { get; set; }
        public string produtosrainhas { get; set; }
        public string produtosenxames { get; set; }
        #endregion

        #region Das origem das tabelas da banco antigo 
        /// <summary>
        /// The audit fields are nullable, so a row can be saved before any audit time or user is
        /// recorded.
        /// </summary>
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }



        #endregion
    }
}
