/*
 * Reply to DiagnosticoApiculturaRestfulService.Post, carrying only a success flag.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoApiculturaRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
