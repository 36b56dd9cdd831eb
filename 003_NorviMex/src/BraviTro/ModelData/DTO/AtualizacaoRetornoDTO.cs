/*
 * Bundles the property, event and student lists sent back to a client, and builds the hash text
 * from each list's JSON.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using BraviTro.ModelData.DTO.EducTurma;
using BraviTro.ModelData.DTO.Pessoa;
using GARSAREL.Framework.Util.Extensions;
using System.Collections.Generic;

namespace BraviTro.ModelData.DTO
{
    public class AtualizacaoRetornoDTO: BaseGenericGeraHash
    {       
        public List<EducTurmaPessoaPropriedadeDTO> propriedades { get; set; }
        public List<EventoDTO> eventos { get; set; }
        public List<PessoaAlunoBaixarDTO> alunos { get; set; }        
       
        public override string ToHashText()
        {
            // The order of the three JSON terms is fixed, so reordering them changes the hash
            // text.
            return propriedades.ToJson() +
                   eventos.ToJson() +
                   alunos.ToJson();
        }
    }
}
