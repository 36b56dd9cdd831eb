/*
 * Defines the SQLite row for one beef-cattle diagnostic, mapped by sqlite-net from its public
 * properties. A local autoincrement key named diagnosticocorteid identifies the row, and
 * benfeitoria/maquina item rows store that same value in a field of the same name. The three child
 * lists here are marked Ignore, so they must be loaded and saved through their own tables. The
 * answers run through numbered form sections as nullable bools, ints and strings. Thirteen
 * situacao fields track per-step fill status, each starting at Pendente.
 */
using NorviMex.Core.Models.Enums;
using Flurl.Http;
using SQLite;
using System;
using System.Collections.Generic;
using NorviMex.Core.Services;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticobovinoculturacorte")]
    public class educturmadiagnosticobovinoculturacorte : IDiagnostico
    {        
        /// <summary>
        /// The lifecycle flags are plain bool columns and all start false. This class does not keep
        /// them consistent with each other.
        /// </summary>
        public bool isfinalizado { get; set; }
        public bool isiniciado { get; set; }
        public bool issincronizado { get; set; }
        public bool iseditando { get; set; }
        public int usuarioid { get; set; }
        #region Seção 0
        // info00f                ,
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticocorteid { get; set; }       
        #endregion

        #region Propriedades TRANSIENT

        /// <summary>
        /// These lists have no column. sqlite-net neither fills them on query nor saves them with
        /// the row, so they are null after a load until code populates them. Child rows link back
        /// through diagnosticocorteid.
        /// </summary>
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> educturmadiagnosticobovinoculturacortebenfeitoriamaquina { get; set; }
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortecategoria> educturmadiagnosticobovinoculturacortecategoria { get; set; }
        [Ignore]
        public List<educturmadiagnosticobovinoculturacortepastagem> educturmadiagnosticobovinoculturacortepastagem { get; set; }

        #endregion

        #region Seção 1
        /// <summary>
        /// This is a separate int column that is not the key. It defaults to 0 and can differ from
        /// diagnosticocorteid for the same row.
        /// </summary>
        public int educturmadiagnosticobovinoculturacorteid { get; set; }
        public int educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }


        // info01f                ,
        public DateTime? datadiagnostico { get; set; }
        public string tipovisita { get; set; }
        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }

        #endregion

        #region Seção 2

        // stra02f                ,
        // info02                ,
        public string tecnologiaescolhida { get; set; }
        public string tecnologiaescolhida2 { get; set; }
        public string atividades { get; set; }
        #endregion

        #region Seção 3
        // stra03af               ,
        // info03af               ,
        public bool? fazanalisesolo { get; set; }
        public string fezanalisesolotempo { get; set; }
        public bool? utilizapraticaconservacaosolo { get; set; }
        public string utilizapraticaconservacaosoloquais { get; set; }

        // info03f                ,
        public bool? fezpreparosolo { get; set; }
        public string fezpreparosoloqual { get; set; }
        public string fezpreparosoloqualoutro { get; set; }

        // info04af               ,
        public bool? utilizasementesoumudasmelhoradas { get; set; }
        public string utilizasementemudasmelhoradasqual { get; set; }

        // info04f                ,
        public bool? utilizaaduboorganico { get; set; }
        public string utilizaaduboorganicoqual { get; set; }

        // info05af               ,
        public bool? utilizaaduboquimico { get; set; }
        public string utilizaaduboquimicoqual { get; set; }

        // info05f                ,
        public bool? utilizadefensivoagricola { get; set; }
        public string utilizadefensivoagricolaqual { get; set; }

        // info06f                ,
        public int? alimentacaocanaacucardias { get; set; }
        public int? alimentacaocapineiradias { get; set; }
        public int? alimentacaocapiacu { get; set; }
        public int? alimentacaosilagemcapimdias { get; set; }
        public int? alimentacaosilagemmilhosorgodias { get; set; }
        public int? alimentacaofenodias { get; set; }
        public int? alimentacaopastagemdiferidadias { get; set; }
        public string salmineral { get; set; }

        // info07f                ,
        public string baixoconsumo { get; set; }
        public string altoconsumo { get; set; }

        // info08f                ,
        public string concentrado { get; set; }

        #endregion

        #region Seção 4

        // info09f                ,
        public string cuidadossanitarios { get; set; }
        /// <summary>
        /// There is one nullable count per animal group. Null means not answered, which is distinct
        /// from 0.
        /// </summary>
        public int? aplicacaovermifugobezerro { get; set; }
        public int? aplicacaovermifugovaca { get; set; }
        public int? aplicacaovermifugorecria { get; set; }
        public int? aplicacaovermifugoengorda { get; set; }

        #endregion

        #region Seção 5

        // info10af               ,
        public string manejoreprodutivo { get; set; }

        public string idademedianovilhasparto { get; set; }

        // info10f                ,
        public string participaoutroprograma { get; set; }
        // info11af               ,
        public string participaoutroprogramaqual { get; set; }
        /// <summary>
        /// Both this answer and ultilizacruzamentoindustrial have a bool? column and a str twin.
        /// They are separate columns, so code that writes one must also write the other to keep
        /// them matching.
        /// </summary>
        public bool? selecaogeneticadenovilhas { get; set; }
        public string selecaogeneticadenovilhasstr { get; set; }

        // info11f                ,
        public bool? ultilizacruzamentoindustrial { get; set; }
        public string ultilizacruzamentoindustrialstr { get; set; }
        public string desmama { get; set; }
        /// <summary>
        /// Weaning age and the two weaning weights are nullable ints and hold whole units only.
        /// </summary>
        public int? idadedesmama { get; set; }
        public int? pesodesmamamacho { get; set; }
        public int? pesodesmamafemea { get; set; }

        #endregion

        #region Seção 6

        // info12f                ,
        public string recria { get; set; }
        /// <summary>
        /// Entry and exit weights are separate columns, and the gain is not stored. For example,
        /// 180 in and 300 out gives 120 only when computed from both, and a null on either side
        /// gives no result.
        /// </summary>
        public int? pesorecrianachoentrada { get; set; }
        public int? pesorecriamachosaida { get; set; }
        public int? diaspermanenciapropriedademacho { get; set; }
        public int? pesorecriafemeaentrada { get; set; }
        public int? pesorecriafemeasaida { get; set; }
        public int? diaspermanenciapropriedadefemea { get; set; }

        #endregion

        #region Seção 7

        // info13af               ,
        public string engorda { get; set; }
        /// <summary>
        /// The finishing-phase weights and times follow the same entry/exit pattern as the rearing
        /// phase above.
        /// </summary>
        public int? pesoabatemachoentrada { get; set; }
        public int? pesoabatemacho { get; set; }
        public int? tempomachoabateentradasaida { get; set; }
        public int? pesoabatefemeaentrada { get; set; }
        public int? pesoabatefemea { get; set; }
        public int? tempofemeaabateentradasaida { get; set; }

        #endregion

        #region Seção 8

        // info14f                ,
        public string idadeabatemacho { get; set; }
        public string idadeabatefemea { get; set; }
        #endregion

        #region Seção 9

        // info15f                ,
        public string sonhodoprodutor { get; set; }
        #endregion
        #region Seção 10

        // info16f                ,
        public string observacao { get; set; }
        /// <summary>
        /// Each vaccine answer is a separate bool?, where null means the question was not answered.
        /// </summary>
        public bool? vacinaaftosa { get; set; }
        public bool? vacinabrucelose { get; set; }
        public bool? vacinaibrbvd { get; set; }
        public bool? vacinaclostridium { get; set; }
        public bool? vacinaparafito { get; set; }
        public bool? vacinaraiva { get; set; }
        /// <summary>
        /// Because these two amounts are int?, they hold whole units only. A value such as 1500.75
        /// cannot be kept without rounding first.
        /// </summary>
        public int? rendabruda12 { get; set; }
        public int? desenbolso12 { get; set; }
        #endregion

        #region Seção 11
        /// <summary>
        /// Most Section 11 answers are free text, stored as typed.
        /// </summary>
        public string receitadespesa { get; set; }
        public string controlegerencial { get; set; }
        public string cretidorural { get; set; }
        public string creditoqual { get; set; }
        public string finalidadequal { get; set; }
        public string naoutilizadocredito { get; set; }
        public string participaprograma { get; set; }
        public bool? alimentacaosimnao { get; set; }
        public string alimentacaosimnaostr { get; set; }
        public string confinamento { get; set; }
        public string partomediofemea { get; set; }
        public string idademediafemea { get; set; }
        public string calagem { get; set; }
        public string sucessaoatividade { get; set; }
        public string areatotalha { get; set; }
        public string areapastagem { get; set; }
        public string tempodeatividade { get; set; }
        public string conhecimentoatividade { get; set; }
        public string possuitroncocontencao { get; set; }
        public string sistemaproducao { get; set; }
        public string possuibalanca { get; set; }
        public string salbranco { get; set; }
        /// <summary>
        /// This integer age is stored alongside the text idademediafemea and partomediofemea
        /// fields, and nothing here relates them.
        /// </summary>
        public int? idademediaprimeiroparto { get; set; }

        /// <summary>
        /// These thirteen step statuses each start as Pendente and are overwritten by the saved
        /// value when a row is loaded. sqlite-net stores enums as integers by default, so
        /// renumbering the enum would change the meaning of existing rows.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum situacao_08 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_10 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_11 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_12 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_13 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_14 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_15 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_16 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_17 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_18 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_19 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_20 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;

        public SituacaoPreenchimentoDiagnosticoEnum situacao_21 { get; set; } = SituacaoPreenchimentoDiagnosticoEnum.Pendente;
        #endregion
    }
}
