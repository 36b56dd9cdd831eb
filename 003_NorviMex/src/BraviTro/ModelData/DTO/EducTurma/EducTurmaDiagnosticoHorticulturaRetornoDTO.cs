/*
 * Reply paired with EducTurmaDiagnosticoHorticulturaEnvioDTO, carrying only a success flag.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoHorticulturaRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
