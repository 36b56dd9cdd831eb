/*
 * Reply returned by DiagnosticoBovinoculturaLeiteService.Post, holding just a success flag.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoLeiteRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
