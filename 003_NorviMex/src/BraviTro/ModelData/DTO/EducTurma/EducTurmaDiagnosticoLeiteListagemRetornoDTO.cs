/*
 * Reply carrying a success flag and a list of educturmadiagnosticoleite records; the list is null
 * unless it is assigned.
 */
using System.Collections.Generic;
using NorviMex.Core.Models;

namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoLeiteListagemRetornoDTO
    {
        public bool IsSucesso { get; set; }
        public List<educturmadiagnosticoleite> ListaDiagnosticoLeite { get; set; }
    }
}
