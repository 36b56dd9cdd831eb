/*
 * Describes one row of the local SQLite table educturmadiagnosticoovinocultura, mapped by
 * sqlite-net attributes and implementing IDiagnostico, with no methods of its own. Most yes-or-no
 * answers here are Nullable<bool>, so each can be true, false or unanswered, and most of the rest
 * are text. A list of educturmadiagnosticoovinoculturamelhoramento objects hangs off the record
 * but is excluded from the table, so sqlite-net does not store it with this row. Seven status
 * fields begin at Pendente on each new instance.
 */
namespace NorviMex.Core.Models
{
    using NorviMex.Core.Models.Enums;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;

    [Table("educturmadiagnosticoovinocultura")]
    public class educturmadiagnosticoovinocultura : IDiagnostico
    {
        /// <summary>
        /// The key is stored in the column id and assigned by sqlite-net on insert, then written
        /// back to the property.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("id")]
        public int diagnosticoovinoculturaid { get; set; }
        /// <summary>
        /// Non-nullable flag, false on every new instance, unlike the nullable answers further
        /// down.
        /// </summary>
        public bool isfinalizado { get; set; }

        public bool isiniciado { get; set; }

        public bool issincronizado { get; set; }

        public bool iseditando { get; set; }

        public int usuarioid { get; set; }

        public int educturmapessoaid { get; set; }

        /// <summary>
        /// Ignore keeps sqlite-net from creating or reading a column for this list. It is null
        /// after construction and after a load from the table, until code assigns it.
        /// </summary>
        [Ignore]
        public virtual List<educturmadiagnosticoovinoculturamelhoramento> educturmadiagnosticoovinoculturamelhoramento { get; set; }

        /// <summary>
        /// Ordinary int column distinct from the key; it is 0 on a new instance.
        /// </summary>
        public int educturmadiagnosticoovinoculturaid { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public string numeroanimaisabatidos { get; set; }
        public string comercializacaoproducao { get; set; }
        public string distanciapropriedadefrigorifico { get; set; }
        public string areaatividade { get; set; }
        public string numeroovelhasprodutivas { get; set; }
        public string numeroborregasrecria { get; set; }
        public string consumomedioultimoano { get; set; }
        /// <summary>
        /// Each Nullable&lt;bool&gt; keeps null apart from false, so an unanswered item is not read
        /// as a no. Code that tests these must handle null, for example with GetValueOrDefault or a
        /// comparison to true.
        /// </summary>
        public Nullable<bool> conhecimento1 { get; set; }
        public Nullable<bool> conhecimento2 { get; set; }
        public Nullable<bool> conhecimento3 { get; set; }
        public Nullable<bool> conhecimento4 { get; set; }
        public Nullable<bool> conhecimento5 { get; set; }
        public Nullable<bool> conhecimento6 { get; set; }
        public Nullable<bool> conhecimento7 { get; set; }
        public Nullable<bool> conhecimento8 { get; set; }
        public Nullable<bool> conhecimento9 { get; set; }
        public string informacaomaiscarencia { get; set; }
        public Nullable<bool> adotarotacaopastagemovinos { get; set; }
        public string quaislotesusamconcentrado { get; set; }
        public string concentradodistribuidocomestimativa { get; set; }
        public string suplementacaocanaacucar { get; set; }
        public string suplementacaocapineira { get; set; }
        public string suplementacaosilagemcapim { get; set; }
        public string suplementacaosilagemmilho { get; set; }
        public string utilizasuplementacaomineral { get; set; }
        public string tipomanejocordeiro { get; set; }
        public Nullable<bool> vacinaaftosa { get; set; }
        public Nullable<bool> vacinabrucelose { get; set; }
        public Nullable<bool> vacinaclostridiose { get; set; }
        public Nullable<bool> vacinapasteurelose { get; set; }
        public Nullable<bool> vacinaraiva { get; set; }
        public string vermifugocordeiro { get; set; }
        public string vermifugoovelhas { get; set; }
        public Nullable<bool> fazestacaomonta { get; set; }
        public string tipocoberturapropriedade { get; set; }
        public Nullable<bool> fazvacinapreparto { get; set; }
        public Nullable<bool> fazvermifugopreparto { get; set; }
        public Nullable<bool> fazvacinanoscordeiros { get; set; }
        public Nullable<bool> fazvermifugodesmama { get; set; }
        public Nullable<bool> identificaanimaisrebanho { get; set; }
        public Nullable<bool> prendenoperiododanoite { get; set; }
        public string tipodesmame { get; set; }
        /// <summary>
        /// melhoramentogeneticooutro is a text column on this row, separate from the ignored list
        /// above.
        /// </summary>
        public string melhoramentogeneticooutro { get; set; }
        public string sistemareproducao { get; set; }
        public string criterioprimeiracobertura { get; set; }
        public string idademediaprimeiroparto { get; set; }
        public string ovelhasadultasselecao { get; set; }
        public string curaumbigo { get; set; }
        public Nullable<bool> usacreepfeeding { get; set; }
        public Nullable<bool> usaracaoespecificacreepfeeding { get; set; }
        public string criteriodesmamar { get; set; }
        public string comofazcomercializacao { get; set; }
        public string sonhoprodutor { get; set; }
        public string observacaofinal { get; set; }

        /// <summary>
        /// The seven status fields default to Pendente through initializers; stored values replace
        /// them when a row is loaded.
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
