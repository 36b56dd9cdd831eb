/*
 * Stores one dated registro for an evento in the SQLite table EventoRegistro, with position
 * values, optional GPS details, a cancellation reason and a sync flag.
 */
using BraviTro.ModelData.DTO;
using SQLite;
using System;
namespace NorviMex.Core.Models
{
    [Table("EventoRegistro")]
    public class EventoRegistro
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int eventoregistroid { get; set; }
        public int eventoid { get; set; }
        public string tipo { get; set; }
        public string tiporegistro { get; set; }
        /// <summary>
        /// latitude and longitude are kept as strings, while altitude is a nullable double.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }
        public DateTime datahoraregistro { get; set; }
        public int usuarioid { get; set; }
        public bool issincronizado { get; set; }
        public string motivocancelamento { get; set; }
        /// <summary>
        /// This property is not stored. It reads the nullable column and treats NULL as active, so
        /// only an explicit false marks the registro inactive; new objects start true.
        /// </summary>
        [Ignore]
        public bool IsRegistroAtivo
        {
            get
            {
                return this.isregistroativo ?? true;
            }
        }
        [Column("isregistroativo")]
        public bool? isregistroativo { get; set; } = true;
        public bool? isfrommockprovider { get; set; }
        public DateTime? datagps { get; set; }
        public double? altitude { get; set; }
        public string logjson { get; set; }
    }
}
