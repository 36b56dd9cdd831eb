/*
 * Maps one locally stored event to the SQLite table Evento through sqlite-net attributes and fills
 * it from an EventoDTO. The DTO constructor and Atualizar share one copy, so a new row and a
 * refresh of an existing row get the same server fields. Atualizar does not touch the local key or
 * the isiniciado, isfinalizado, issincronizado, isarquivado and isatualizarwhatsapp flags, so
 * state kept on the device survives a refresh. Each call resets status to "P".
 */
using BraviTro.ModelData.DTO;
using SQLite;
using System;
namespace NorviMex.Core.Models
{
    [Table("Evento")]
    public class Evento
    {
        /// <summary>
        /// The C# name eventoid is stored in column id and stays 0 until an insert lets SQLite
        /// assign it.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int eventoid { get; set; }
        /// <summary>
        /// The unique index on chave makes SQLite reject a second row with the same non-null chave,
        /// although several NULL values are still allowed.
        /// </summary>
        [Unique]
        public string chave { get; set; }
        public int educturmaid { get; set; }
        public int educcursoid { get; set; }
        public int? educturmaeducadorid { get; set; }
        public int? educturmaeducadoragendamentoid { get; set; }
        public int? educturmadiaaulaid { get; set; }
        public string tipo { get; set; }
        public string cursodescricao { get; set; }
        public string nomepropriedade { get; set; }
        public string nomeprodutor { get; set; }
        public string nomemunicipio { get; set; }
        public string localrealizacao { get; set; }
        public string periodo { get; set; }
        public long evfcod { get; set; }
        public DateTime datainicio { get; set; }
        public DateTime datafim { get; set; }
        public string status { get; set; }
        public string tituloevento
        {
            get
            {
                // String concatenation turns a null cursodescricao into an empty string, so evfcod
                // 1520 with no description yields "1520 - ".
                return evfcod.ToString() + " - " + cursodescricao;
            }
        }
        public bool isiniciado { get; set; }
        public bool isfinalizado { get; set; }
        public bool issincronizado { get; set; }
        public bool isarquivado { get; set; }
        public int? educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }
        public int usuarioid { get; set; }
        public bool ispermitecadastraraluno { get; set; }
        public bool ispermitecadastrarwhatsapp { get; set; }
        public string whatsapp { get; set; }
        public bool isatualizarwhatsapp { get; set; }
        public Evento()
        {
        }
        public Evento(EventoDTO eventoDto, int usuarioid)
        {
            Atualizar(eventoDto, usuarioid);
        }
        public void Atualizar(EventoDTO eventoDto, int usuarioid)
        {
            this.educturmaid = eventoDto.educturmaid;
            this.educcursoid = eventoDto.educcursoid;
            this.educturmaeducadorid = eventoDto.educturmaeducadorid;
            this.educturmaeducadoragendamentoid = eventoDto.educturmaeducadoragendamentoid;
            this.educturmadiaaulaid = eventoDto.educturmadiaaulaid;
            this.tipo = eventoDto.tipo;
            this.cursodescricao = eventoDto.cursodescricao;
            this.nomepropriedade = eventoDto.nomepropriedade;
            this.nomeprodutor = eventoDto.nomeprodutor;
            this.nomemunicipio = eventoDto.nomemunicipio;
            this.localrealizacao = eventoDto.localrealizacao;
            this.periodo = eventoDto.periodo;
            this.evfcod = eventoDto.evfcod;
            this.datainicio = eventoDto.datainicio;
            this.datafim = eventoDto.datafim;
            this.status = "P";
            this.chave = eventoDto.chave;
            this.usuarioid = usuarioid;
            this.educturmapessoaid = eventoDto.educturmapessoaid;
            this.educturmapessoapropriedadeid = eventoDto.educturmapessoapropriedadeid;
            this.ispermitecadastraraluno = eventoDto.ispermitecadastraraluno;
            this.ispermitecadastrarwhatsapp = eventoDto.ispermitecadastrarwhatsapp;
            // Once isatualizarwhatsapp is true, the device value of whatsapp wins over the DTO. A
            // new instance has the flag false, so the constructor always takes the DTO value.
            if (!this.isatualizarwhatsapp)
                this.whatsapp = eventoDto.whatsapp;
        }
    }
}
