/*
 * Stores one crop's average production and optional area for a horticulture diagnosis, linked by
 * diagnosticohorticulturaid. Production is free text, and area may be NULL.
 */
using SQLite;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticohorticulturaproducaomedia")]
    public class educturmadiagnosticohorticulturaproducaomedia
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticohorticulturaproducaomediaid { get; set; }

        public int diagnosticohorticulturaid { get; set; }
        public string cultura { get; set; }
        public string producao { get; set; }
        public int? area { get; set; }
    }
}
