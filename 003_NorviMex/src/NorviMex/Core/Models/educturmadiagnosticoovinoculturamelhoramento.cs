/*
 * Describes one row of the educturmadiagnosticoovinoculturamelhoramento table. It has its own
 * auto-incremented key in column id and an int named like the key property of
 * educturmadiagnosticoovinocultura; the attributes declare no foreign key.
 */
namespace NorviMex.Core.Models
{
    using NorviMex.Core.Models.Enums;
    using SQLite;
    using System;
    using Xamarin.Forms;

    [Table("educturmadiagnosticoovinoculturamelhoramento")]
    public class educturmadiagnosticoovinoculturamelhoramento
    {
        public int diagnosticoovinoculturaid { get; set; }

        [PrimaryKey, AutoIncrement]
        [Column("id")]
        public int diagnosticoovinoculturamelhoramentoid { get; set; }
        public string especificacao { get; set; }
        public Nullable<bool> reprodutor { get; set; }
        public Nullable<bool> vaca { get; set; }
    }
}
