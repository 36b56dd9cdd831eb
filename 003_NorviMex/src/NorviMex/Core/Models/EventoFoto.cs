/*
 * Stores one photo row for an evento with a file path, a comment and a sync flag; datahora is set
 * to local time when the object is created.
 */
using System;
using SQLite;
namespace NorviMex.Core.Models
{
    [Table("EventoFoto")]
    public class EventoFoto
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int eventofotoid { get; set; }
        public int eventoid { get; set; }
        public string caminhofoto { get; set; }
        public bool issincronizado { get; set; }
        public string comentariofoto { get; set; }
        public DateTime datahora { get; set; } = DateTime.Now;
    }
}
