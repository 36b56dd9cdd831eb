/*
 * Maps one follow-up record to its SQLite table, with audit fields and local sync flags stored
 * beside the answers. Its product rows are linked by key and attached through an ignored list, so
 * they are loaded and saved separately.
 */
using GARSAREL.Framework.Util.Models.Auditoria;
using SQLite;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorviMex.Core.Models.Sqlite.Acompanhamento
{
    [Table("educateracompanhamentomaisinovacao")]
    public class educateracompanhamentomaisinovacao : IAuditoria, IAuditoriaUsuario
    {
        /// <summary>
        /// The C# property acompbovcorteid is stored in column id; product rows point back to it
        /// through their own acompbovcorteid.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int acompbovcorteid { get; set; }

        public int educateracompanhamentomaisinovacaoid { get; set; }

        public int educturmapessoapropriedadeid { get; set; }
        
        public int ano { get; set; }
        public int mes { get; set; }
        public int anomes { get; set; }

        public string sistemaproducao { get; set; }
        public bool? isfazgestao { get; set; }
        public decimal? tamanhototalpropriedade { get; set; }
        public int? areaprodutiva { get; set; }
        public decimal? coemensal { get; set; }
        public decimal? outrasreceitas { get; set; }

        public DateTime? auditoriadatahora { get; set; }
        public int? auditoriausuarioid { get; set; }

        
        /// <summary>
        /// Not a column, so SQLite neither reads nor writes it.
        /// </summary>
        [Ignore]
        public IList<educateracompanhamentomaisinovacaoproduto> educateracompanhamentomaisinovacaoproduto { get; set; }

        #region Extra by cache
        public int usuarioid { get; set; }

        public bool ispendenteparasincronizar { get; set; }
        public bool issincronizado { get; set; }

        #endregion



    }
}
