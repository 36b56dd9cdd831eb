/*
 * Defines one improvement-or-machine line item of a beef-cattle diagnostic as its own SQLite row,
 * with an autoincrement local key.
 */
using SQLite;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticobovinoculturacortebenfeitoriamaquina")]
    public class educturmadiagnosticobovinoculturacortebenfeitoriamaquina
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticobovinoculturacortebenfeitoriamaquinaid { get; set; }
        /// <summary>
        /// Holds the parent diagnostic's local diagnosticocorteid. No attribute here makes SQLite
        /// enforce the link.
        /// </summary>
        public int diagnosticocorteid { get; set; }
        public string tipo { get; set; }
        public string item { get; set; }
        public string qtde { get; set; }
        public string valoritem { get; set; }
        public int? porcusoatividade { get; set; }
        public int? anosvidautil { get; set; }
        public string valortotal { get; set; }

    }
}
