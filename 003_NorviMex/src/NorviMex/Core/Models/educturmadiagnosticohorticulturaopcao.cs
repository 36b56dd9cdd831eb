/*
 * Describes one selectable horticulture option, a question code and its text, as a SQLite row. The
 * response class carries a matching educturmadiagnosticohorticulturaopcaoid.
 */
using SQLite;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticohorticulturaopcao")]
    public class educturmadiagnosticohorticulturaopcao
    {
        /// <summary>
        /// sqlite-net needs a public parameterless constructor to build objects from query results.
        /// </summary>
        public educturmadiagnosticohorticulturaopcao()
        {

        }

        public educturmadiagnosticohorticulturaopcao(int educturmadiagnosticohorticulturaopcaoid, string codigopergunta, string descricaopergunta)
        {
            this.educturmadiagnosticohorticulturaopcaoid = educturmadiagnosticohorticulturaopcaoid;
            this.codigopergunta = codigopergunta;
            this.descricaopergunta = descricaopergunta;
        }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int educturmadiagnosticohorticulturaopcaoid { get; set; }
        public string codigopergunta { get; set; }
        public string descricaopergunta { get; set; }
    }
}
