/*
 * Describes one domain entry: an id, a short and a full description, a code string and the id of
 * the group it belongs to. The view model compares codigo as a number and groups entries by
 * educdominiocategoriaid.
 */
using NorviMex.Core.Models.Sqlite;
using SQLite;

namespace NorviMex.Core.Models.Sqlite
{
    public class educdominio
    {
        public educdominio()
        {

        }

        public educdominio(int educdominioid, string descricaodominio, string descricaocompleta, string codigo, int educdominiocategoriaid)
        {
            this.educdominioid = educdominioid;
            this.descricaodominio = descricaodominio;
            this.descricaocompleta = descricaocompleta;
            this.codigo = codigo;
            this.educdominiocategoriaid = educdominiocategoriaid;
        }

        public int educdominioid { get; set; }

        public string descricaodominio { get; set; }
        public string descricaocompleta { get; set; }
        public string codigo { get; set; }
        public int educdominiocategoriaid { get; set; }
    }
}
