/*
 * Holds a property entry (programa, educturmapessoapropriedadeid and three names) and uses all
 * five fields, in declaration order, as its hash text.
 */
using NorviMex.Core.Models.DTO.ApiDTO;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaPessoaPropriedadeDTO : BaseGenericGeraHash
    {
        public string programa { get; set; }
        public int educturmapessoapropriedadeid { get; set; }
        public string nomepropriedade { get; set; }
        public string nomeprodutor { get; set; }
        public string nomemunicipio { get; set; }

        public override string ToHashText()
        {
            // The fields are joined with no separators. For example, programa "P", id 42 and
            // nomepropriedade "S" begin the text as "P42S"; null names add nothing.
            return $"{programa}" +
                   $"{educturmapessoapropriedadeid}" +
                   $"{nomepropriedade}" +
                   $"{nomeprodutor}" +
                   $"{nomemunicipio}";
        }
    }
}
