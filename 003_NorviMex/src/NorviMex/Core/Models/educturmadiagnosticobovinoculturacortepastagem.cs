/*
 * Maps one pasture record of a beef diagnosis to a SQLite row through sqlite-net attributes.
 * diagnosticocorteid links it to the diagnosis, the numeric size is nullable, and the descriptive
 * fields are free text.
 */
using SQLite;

namespace NorviMex.Core.Models
{
    [Table("educturmadiagnosticobovinoculturacortepastagem")]
    public class educturmadiagnosticobovinoculturacortepastagem
    {

        [PrimaryKey, AutoIncrement, Column("id")]


        public int diagnosticobovinoculturacortepastagemid { get; set; }

        public int diagnosticocorteid { get; set; }
        public string invernada { get; set; }
        public string especie { get; set; }
        public string estadopastagem { get; set; }
        public string capacidadesuporte { get; set; }
        public string sistemapastejo { get; set; }
        public int? tamanho { get; set; }
    }
}
