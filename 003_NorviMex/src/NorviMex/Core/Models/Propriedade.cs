/*
 * Stores one property row in the SQLite table Propriedade, built from an
 * EducTurmaPessoaPropriedadeDTO plus a usuarioid.
 */
using BraviTro.ModelData.DTO.EducTurma;
using SQLite;
namespace NorviMex.Core.Models
{
    [Table("Propriedade")]
    public class Propriedade
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int propriedadeid { get; set; }
        public string programa { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public string nomepropriedade { get; set; }
        public string nomemunicipio { get; set; }
        public string nomeprodutor { get; set; }
        public bool isativo { get; set; } = true;
        public int usuarioid { get; set; }
        public Propriedade()
        {
        }
        /// <summary>
        /// Copies five DTO fields and the given usuarioid. isativo keeps its initializer value of
        /// true, and propriedadeid stays 0 until SQLite assigns it on insert.
        /// </summary>
        public Propriedade(EducTurmaPessoaPropriedadeDTO c, int usuarioid)
        {
            this.programa = c.programa;
            this.educturmapessoapropriedadeid = c.educturmapessoapropriedadeid;
            this.nomeprodutor = c.nomeprodutor;
            this.nomepropriedade = c.nomepropriedade;
            this.nomemunicipio = c.nomemunicipio;
            this.usuarioid = usuarioid;
        }
    }
}
