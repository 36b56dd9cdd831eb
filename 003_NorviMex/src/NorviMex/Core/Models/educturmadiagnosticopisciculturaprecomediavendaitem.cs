/*
 * Holds one especie entry with nullable valor and quantidade and carries
 * diagnosticopisciculturaid, named like the local key of educturmadiagnosticopiscicultura.
 */
using SQLite;
namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticopisciculturaprecomediavendaitem")]
    public class educturmadiagnosticopisciculturaprecomediavendaitem
    {
        public int diagnosticopisciculturaid { get; set; }
        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticopisciculturaprecomediavendaitemid { get; set; }
        public string especie { get; set; }
        public decimal? valor { get; set; }
        public int? quantidade { get; set; }
    }
}
