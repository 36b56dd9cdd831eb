/*
 * Reply to DiagnosticoBovinoculturaCorteRestfulService.Post, holding only a success flag.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoBovinoculturaCorteRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
