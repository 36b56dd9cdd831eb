/*
 * Describes one row of a SQLite table through sqlite-net attributes. The row holds per-category
 * head counts and average weights for a year, tied to a beef diagnosis by diagnosticocorteid. The
 * class carries no logic. Every numeric column except the keys is nullable, so an unfilled figure
 * is stored as NULL rather than zero.
 */
using SQLite;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticobovinoculturacortecategoria")]
    public class educturmadiagnosticobovinoculturacortecategoria
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticobovinoculturacortecategoriaid { get; set; }

        public int diagnosticocorteid { get; set; }
        public int educturmadiagnosticobovinoculturacorteid { get; set; }
        public string categoria { get; set; }
        public string ano { get; set; }
        public int? saldojaneiro { get; set; }
        public int? julhoqtde { get; set; }
        public int? julhopesomedio { get; set; }
        public int? nascto { get; set; }
        public int? morte { get; set; }
        public int? compra { get; set; }
        public int? comprapesomedio { get; set; }
        public int? venda { get; set; }
        public int? vendapesomedio { get; set; }
        public int? vendarendimentocarcaca { get; set; }
        public int? entradacategoria { get; set; }
        public int? saidacategoria { get; set; }
        public int? junhoqtde { get; set; }
        public int? junhopesomedio { get; set; }
    }
}
