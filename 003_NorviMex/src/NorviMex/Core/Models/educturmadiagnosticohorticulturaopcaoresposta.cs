/*
 * Records one answer to a horticulture option for a diagnosis, with five yes/no flags. It also
 * exposes a display colour for the selected state that is computed and never stored.
 */
using SQLite;
using Xamarin.Forms;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticohorticulturaopcaoresposta")]
    public class educturmadiagnosticohorticulturaopcaoresposta
    {
        public string codigopergunta { get; set; }

        public string descricaoopcao { get; set; }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int diagnosticohorticulturaopcaorespostaid { get; set; }
        public int diagnosticohorticulturaid { get; set; }
        public int educturmadiagnosticohorticulturaopcaoid { get; set; }

        
        public bool ispossui { get; set; }
        public bool isutiliza { get; set; }
        public bool isrealizado { get; set; }
        public bool isteminteresse { get; set; }
        public bool isselecionado { get; set; }

        /// <summary>
        /// Returns Gray when isselecionado is false and Green when it is true. [Ignore] keeps it
        /// out of the table, since it derives from that flag.
        /// </summary>
        [Ignore]
        public Color isselecionadoCor {
            get {
                if (!isselecionado)
                {
                    return Color.Gray;
                }

                return Color.Green;
            }
        }
    }
}
