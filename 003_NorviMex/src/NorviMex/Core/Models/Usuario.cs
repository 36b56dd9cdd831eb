/*
 * A plain user holder with id, name, login, password and status strings that carries no SQLite
 * table attributes.
 */
namespace NorviMex.Core.Models
{
    public class Usuario
    {
        public int usuarioid { get; set; }
        public string nome { get; set; }
        public string login { get; set; }
        public string senha { get; set; }
        public string situacao { get; set; }
        public string tipo { get; set; }
    }
}
